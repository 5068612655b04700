/*
 * Holds the editable fields of a push notification: title, body, image link, post link and topic.
 * It raises PropertyChanged on every set so that bound views refresh.
 */
using Shared.Enums;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Shared.Models
{
    public class FirebaseNotificationModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The strings start empty rather than null, so bindings and string code see "" until a
        /// value is assigned.
        /// </summary>
        private string _title = "";
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                // The notification is raised even when the new value equals the old one.
                OnPropertyChanged();
            }
        }
        private string _body = "";
        public string Body
        {
            get { return _body; }
            set
            {
                _body = value;
                OnPropertyChanged();
            }
        }

        private string _bigPictureUrl = "";
        public string BigPictureUrl
        {
            get { return _bigPictureUrl; }
            set
            {
                _bigPictureUrl = value;
                OnPropertyChanged();
            }
        }

        private string _postUrl = "";
        public string PostUrl
        {
            get { return _postUrl; }
            set
            {
                _postUrl = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Starts on TestingTesting unless a caller changes it.
        /// </summary>
        private FirbaseNotificationTopicEnum _topic = FirbaseNotificationTopicEnum.TestingTesting;
        public FirbaseNotificationTopicEnum Topic
        {
            get { return _topic; }
            set
            {
                _topic = value;
                OnPropertyChanged();
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This helper is public, so outside code can raise a change for any name. CallerMemberName
        /// fills in the calling property's name when no argument is given.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
