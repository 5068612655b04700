/*
 * Pairs a voting button's label with the value sent as its command parameter.
 */
namespace Shared.Pages {
    public class VotingButtonModel {
        public string ButtonText { get; set; }
        public string CommandParameterValue { get; set; }
    }
}
