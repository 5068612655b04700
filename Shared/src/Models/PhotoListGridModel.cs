/*
 * Holds one grid row of two image cells and a column width.
 */
using Shared.Services;

namespace Shared.Models
{
    public class PhotoListGridModel
    {
        public ImageCellModel? ColumnOneImageCell { get; set; }
        public ImageCellModel? ColumnTwoImageCell { get; set; }
        public double ColumWidth { get; set; }
    }
}
