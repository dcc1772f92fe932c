// Stand-in for Telerik UI for WPF (Telerik.Windows.Documents.Media): the sizes and rectangles of the document layout, written from the callers.
namespace Telerik.Windows.Documents.Media
{
    public struct PointF
    {
        public static readonly PointF Empty = new PointF(0, 0);

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }

    public struct SizeF
    {
        public SizeF(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }
    }

    public struct RectangleF
    {
        public RectangleF(PointF location, SizeF size)
        {
            Location = location;
            Size = size;
        }

        public PointF Location { get; set; }

        public SizeF Size { get; set; }

        public float Width
        {
            get { return Size.Width; }
        }

        public float Height
        {
            get { return Size.Height; }
        }
    }
}
