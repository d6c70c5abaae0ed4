using System;
using ImageGear.Core;
using App.Text;

namespace ImageGear.Formats.DICOM
{
	/// <summary>
	/// Describes VOI window data.
	/// </summary>
	public struct ImGearVOIWindow
	{
		/// <summary>
		/// Stored as long so that windows for depths above 16 bits can be held; the int properties
		/// range-check before narrowing.
		/// </summary>
		private long center;
		private long width;

        /// <summary>
		/// Initializes an instance of VOIWindow class.
		/// </summary>
		/// <param name="center">Center of the VOI window.</param>
		/// <param name="width">Width of the VOI window.</param>
		public ImGearVOIWindow(int center, int width)
		{
            this.center = center;
            this.width = width;
		}

		/// <summary>
		/// Initializes an instance of VOIWindow class.
		/// </summary>
		/// <param name="center">Center of the VOI window.</param>
		/// <param name="width">Width of the VOI window.</param>
		public ImGearVOIWindow(long center, long width)
        {
            this.center = center;
            this.width = width;
        }

        /// <summary>
        /// Creates the instance of <see cref="ImGearVOIWindow"/> with all fields set to 0.
        /// </summary>
        public static ImGearVOIWindow CreateDefault()
        {
            return new ImGearVOIWindow(0, 0);
        }

        /// <summary>
        /// Creates the instance of class <see cref="ImGearVOIWindow"/> from channel specification.
        /// </summary>
        public static ImGearVOIWindow CreateFromChannelSpec(int inputDepth, bool isSigned)
        {
            // Above 16 bits the bounds are built in long arithmetic; at 16 bits or less they are
            // narrowed to int and use the int overload.
            if (inputDepth > 16)
            {
                if (isSigned)
                {
                    long min = ComputeUtils.SignedMin(inputDepth);
                    long max = ComputeUtils.SignedMax(inputDepth);
                    return CreateFromMinMax64(min, max);
                }
                else
                {
                    long min = ComputeUtils.UnsignedMin(inputDepth);
                    long max = ComputeUtils.UnsignedMax(inputDepth);
                    return CreateFromMinMax64(min, max);
                }
            }
            else
            {
                if (isSigned)
                {
                    // The value goes through uint before int, so the narrowing is unchecked and no
                    // overflow check applies to the negative minimum.
                    int min = (int)(uint)ComputeUtils.SignedMin(inputDepth);
                    int max = ComputeUtils.SignedMax(inputDepth);
                    return CreateFromMinMax(min, max);
                }
                else
                {
                    int min = (int)ComputeUtils.UnsignedMin(inputDepth);
                    int max = (int)ComputeUtils.UnsignedMax(inputDepth);
                    return CreateFromMinMax(min, max);
                }
            }
        }

        /// <summary>
        /// Creates the instance of <see cref="ImGearVOIWindow"/> from minimum and maximum values.
        /// </summary>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        public static ImGearVOIWindow CreateFromMinMax(int min, int max)
        {
            int center;
            // For an odd span the center is rounded up. For example, min 0 and max 255 gives a
            // span of 255, a center of 0 + 127 + 1 = 128 and a width of 256.
            if ((max - min) % 2 == 0)
            {
                center = min + (max - min) / 2;
            }
            else
            {
                center = min + (max - min) / 2 + 1;
            }

            // The width counts both end values, so min equal to max gives a width of 1. Abs lets
            // min and max arrive in either order.
            int width = Math.Abs(max - min) + 1;
            return new ImGearVOIWindow(center, width);
        }

        /// <summary>
        /// Creates the instance of <see cref="ImGearVOIWindow"/> from minimum and maximum values.
        /// </summary>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        public static ImGearVOIWindow CreateFromMinMax64(long min, long max)
        {
            long center;
            // This has the same rounding as CreateFromMinMax. It is kept in long so that spans of
            // 32-bit data do not overflow int.
            if ((max - min) % 2 == 0)
            {
                center = min + (max - min) / 2;
            }
            else
            {
                center = min + (max - min) / 2 + 1;
            }

            long width = Math.Abs(max - min) + 1;
            return new ImGearVOIWindow(center, width);
        }

		/// <summary>
		/// Gets or sets the center of the VOI window.
		/// </summary>
		public int Center
		{
			get
			{
				// This throws instead of silently truncating a center that was set through
				// Center64 or the long constructor.
				if (center > int.MaxValue || center < int.MinValue)
					ImGearException.ThrowError(ImGearErrorCodes.DataParameterRange, StringCache.GetString(148706005));

				return (int)center;
			}
			set
			{
				this.center = value;
			}
		}

		/// <summary>
		/// Gets or sets the center of the VOI window.
		/// </summary>
		public long Center64
		{
			get
			{
				return this.center;
			}
			set
			{
				this.center = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the VOI window.
		/// </summary>
		public int Width
		{
			get
			{
				// This throws when the stored width does not fit in int, for example the width
				// from a full 32-bit range.
				if (width > int.MaxValue || width < int.MinValue)
					ImGearException.ThrowError(ImGearErrorCodes.DataParameterRange, KeyMaterial.GetString(148706030));

				return (int)width;
			}
			set
			{
				this.width = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the VOI window.
		/// </summary>
		public long Width64
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		/// <summary>
		/// Returns the minimum value that can be mapped to the VOI window.
		/// </summary>
		public int Min
		{
			get
			{
				if (center < int.MinValue)
					ImGearException.ThrowError(ImGearErrorCodes.DataParameterRange, StringCache.GetString(148706004));

				// Only the center is range-checked here; the width is narrowed with an unchecked
				// cast.
				return (int)center - (int)(width / 2);
			}
		}

		/// <summary>
		/// Returns the maximum value that can be mapped to the VOI window.
		/// </summary>
		public int Max
		{
			get
			{
				if (center > int.MaxValue)
					ImGearException.ThrowError(ImGearErrorCodes.DataParameterRange, KeyMaterial.GetString(148706025));

				if (width % 2 == 0)
					return (int)center + (int)(width / 2) - 1;
				else
					return (int)center + (int)(width / 2);
			}
		}

		/// <summary>
		/// Returns the minimum value that can be mapped to the VOI window.
		/// </summary>
		public long Min64
		{
			get
			{
				// With center 128 and width 256 this gives 0, and Max64 gives 255, which matches
				// the window from CreateFromMinMax(0, 255).
				return center - width / 2;
			}
		}

        /// <summary>
        /// Returns the maximum value that can be mapped to the VOI window.
        /// </summary>
        public long Max64
        {
            get
            {
                if (width % 2 == 0)
                    return center + width / 2 - 1;
                else
                    return center + width / 2;
            }
        }

        /// <summary>
        /// Computes channel transformation from input bits allocated value.
        /// </summary>
        /// <param name="inputDepth">The depth (bits allocated) of an input data.</param>
        internal ImGearLinearTransform CreateLinearTransform(int inputDepth)
        {
            // The input range is always taken as unsigned, from 0 to the maximum for the depth,
            // whatever the signedness of the window.
            long inMax = ComputeUtils.UnsignedMax(inputDepth);
            long inMin = 0;

            ImGearLinearTransform transform = new ImGearLinearTransform();
            // This maps the window span onto the full input span. For example, with inMax 255 and
            // a window of 0..255, the slope is 256 / 256 = 1.
            transform.Slope = ((double)(inMax - inMin + 1) / (double)(Max64 - Min64 + 1));
            // This shifts Min64 to 0, and the -0.5 offset centres the result on the bucket. With
            // the example above, the intercept is -0.5.
            transform.Intercept = -Min64 * transform.Slope - 0.5;
            return transform;
        }
	}
}
