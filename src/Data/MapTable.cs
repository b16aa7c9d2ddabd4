using System.Drawing;

namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A table placed on the map: its picture (ImageKey), position, size and angle. Id is null
    /// until it is stored.
    /// </summary>
    public class MapTable
    {
        protected Rectangle rectangle;
        protected int angle;

        public int? Id { get; }
        public string Name { get; set; }
        public string ImageKey { get; }
        public Rectangle Rectangle => rectangle;
        public int Angle { get => angle; set => angle = value % 360; }

        public MapTable(int? id, string name, string imageKey, Rectangle rectangle, int angle)
        {
            Id = id;
            Name = name;
            ImageKey = imageKey;
            this.rectangle = rectangle;
            this.angle = angle;
        }

        public MapTable(string name, string imageKey, Rectangle rectangle, int angle)
            : this(null, name, imageKey, rectangle, angle)
        {
        }
    }
}
