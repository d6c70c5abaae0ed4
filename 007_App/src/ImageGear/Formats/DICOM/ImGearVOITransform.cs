using System;
using ImageGear.Core;

namespace ImageGear.Formats.DICOM
{
	/// <summary>
	/// Describes VOI transform contained in the dataset.
	/// </summary>
	public class ImGearVOITransform : ICloneable
	{
        internal ushort Options;

        /// <summary>
		/// VOI transfom window.
		/// </summary>
		public ImGearVOIWindow Window;

		/// <summary>
		/// Look-Up Table.
		/// </summary>
		public ImGearLUT LUT;

        /// <summary>
        /// Clones the instance of <see cref="ImGearVOITransform"/> class.
        /// </summary>
        public ImGearVOITransform Clone()
        {
            ImGearVOITransform transform = new ImGearVOITransform();
            // ImGearVOIWindow is a struct, so the clone gets its own copy of center and width.
            transform.Window = Window;

            // A null LUT stays null in the clone; otherwise the clone gets its own LUT instance.
            if (LUT != null)
                transform.LUT = LUT.Clone();

            transform.Options = Options;
            return transform;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
	}
}
