namespace ImageGear.Formats.DICOM
{
    /// <summary>
    /// Represents linear transform parameters.
    /// </summary>
    public struct ImGearLinearTransform
    {
		/// <summary>
		/// Scale factor applied to the input before the intercept is added.
		/// </summary>
		public double Slope;

		public double Intercept;

        /// <summary>
        /// Initializes the instance of LinearTransform class.
        /// </summary>
        /// <param name="slope">Slope value.</param>
        /// <param name="intercept">Intercept value.</param>
        public ImGearLinearTransform(double slope, double intercept)
        {
            this.Slope = slope;
            this.Intercept = intercept;
        }

        /// <summary>
        /// Creates the instance of identity linear transformation.
        /// </summary>
        public static ImGearLinearTransform CreateIdentity()
        {
            return new ImGearLinearTransform(1.0, 0.0);
        }
    }
}
