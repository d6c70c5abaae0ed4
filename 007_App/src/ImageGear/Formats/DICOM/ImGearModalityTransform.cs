using System;
using ImageGear.Core;

namespace ImageGear.Formats.DICOM
{
	/// <summary>
	/// Describes modality transform contains in the dataset.
	/// </summary>
	public class ImGearModalityTransform: ICloneable
	{
        internal ushort Flags;

        /// <summary>
		/// Modality transform rescale parameters.
		/// </summary>
		public ImGearLinearTransform Rescale;

		/// <summary>
		/// Look-Up Table.
		/// </summary>
		public ImGearLUT LUT;

		public ImGearModalityTransform()
		{
			// The rescale starts as the identity, so a transform with no rescale data leaves
			// values unchanged.
			this.Rescale = ImGearLinearTransform.CreateIdentity();
		}

        /// <summary>
        /// Clones the instance of <see cref="ImGearModalityTransform"/> class.
        /// </summary>
        public ImGearModalityTransform Clone()
        {
            ImGearModalityTransform transform = new ImGearModalityTransform();
            // ImGearLinearTransform is a struct, so this copies the values and the clone does not
            // share them.
            transform.Rescale = Rescale;

            // The LUT is cloned only when present; otherwise the clone's LUT stays null.
            if (LUT != null)
                transform.LUT = LUT.Clone();

            transform.Flags = Flags;
            return transform;
        }

        /// <summary>
        /// Explicit interface implementation, so callers holding the class get the typed Clone
        /// instead.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
	}
}
