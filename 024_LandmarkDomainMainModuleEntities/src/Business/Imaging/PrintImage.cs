/*
 * Describes an image to print by its rotation, size, location and zoom, and derives its page
 * layout and whether it is empty from Size.
 */
using System;

namespace Landmark.Domain.MainModule.Entities.Business.Imaging
{
	public class PrintImage
	{
		public int Rotate { get; set; }

		public PrintImageSize Size { get; set; }

		public PrintImageLocation Location { get; set; }

		public decimal Zoom { get; set; }

		public PrintImageLayouts Layout
		{
			get
			{
				// Without a size, the layout falls back to Portrait.
				if (this.Size == null)
				{
					return PrintImageLayouts.Portrait;
				}
				else
				{
					return PrintImageLayout.GetLayout(this.Size.Height, this.Size.Width);
				}
			}
		}

		public bool NotEmpty
		{
			get
			{
				// Both sides must be positive, so a 0 by 100 size counts as empty.
				return this.Size != null && this.Size.Height > 0 && this.Size.Width > 0;
			}
		}
	}

    public class PrintImageSize : ICloneable
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public object Clone()
        {
            // A shallow copy is complete here because both members are ints.
            return this.MemberwiseClone();
        }
    }

    public class PrintImageLocation
    {

        public int X { get; set; }

        public int Y { get; set; }
    }

	public static class PrintImageLayout
	{

		public static PrintImageLayouts GetLayout(int height, int width)
		{
			// Only a strictly taller size is Portrait, so 100 by 100 gives Landscape.
			if (height > width)
			{
				return PrintImageLayouts.Portrait;
			}
			else
			{
				return PrintImageLayouts.Landscape;
			}
		}
	}
}
