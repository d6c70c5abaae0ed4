namespace ImageGear.Display
{
    /// <summary>
    /// The ImGearRenderSettings class is used to create objects that specify how an ImGear view will be rendered. 
    /// </summary>
    public class ImGearRenderSettings
    {
        /// <summary>
        /// Image scale settings default to native scaling; the annotation settings below default to
        /// the WPF type, so the two layers scale differently unless one is replaced.
        /// </summary>
        private ImGearDisplayScaleSettings _imageScaleSettings = new ImGearNativeDisplayScaleSettings();
        /// <summary>
        /// Being the WPF type, this default makes DrawBitmapSource stretch annotation images
        /// uniformly.
        /// </summary>
        private ImGearDisplayScaleSettings _annotationScaleSettings = new ImGearWpfDisplayScaleSettings();
        private bool _drawImage = true;
        private bool _drawAnnotations = true;
        /// <summary>
        /// Internal zoom factor, not exposed publicly; it starts at 5.0 until something assigns it.
        /// </summary>
        private double _zoom = 5.0;
        private bool _wpfControlUpdatedZoom = false;

        /// <summary>
        /// Initializes a new ImGearRenderSettings object.
        /// </summary>
        public ImGearRenderSettings()
        {
        }

        /// <summary>
        /// Gets or sets the scale settings for the image.
        /// </summary>
        /// <value>
        /// A ImGearDisplayScaleSettings that specifies the scale settings for the image.
        /// </value>
        public ImGearDisplayScaleSettings ImageScaleSettings
        {
            // No null check, so a null assignment is stored as is and reaches whatever reads the
            // settings.
            get
            {
                return _imageScaleSettings;
            }
            set
            {
                _imageScaleSettings = value;
            }
        }

        /// <summary>
        /// Gets or sets the scale settings for the annotations.
        /// </summary>
        /// <value>
        /// A ImGearWpfDisplayScaleSettings that specifies the scale settings for the annotations.
        /// </value>
        public ImGearDisplayScaleSettings AnnotationScaleSettings
        {
            get
            {
                return _annotationScaleSettings;
            }
            set
            {
                _annotationScaleSettings = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to draw images.
        /// </summary>
        /// <value>
        /// True to draw images.
        /// </value>
        public bool DrawImage
        {
            get
            {
                return _drawImage;
            }
            set
            {
                _drawImage = value;
            }
        }
              
        /// <summary>
        /// Gets or sets whether to draw annotations.
        /// </summary>
        /// <value>
        /// True to draw annotations.
        /// </value>
        public bool DrawAnnotations
        {
            get
            {
                return _drawAnnotations;
            }
            set
            {
                _drawAnnotations = value;
            }
        }

        #region Internal Methods and Properties

        internal double Zoom
        {
            get
            {
                return _zoom;
            }
            set
            {
                _zoom = value;
            }
        }

        /// <summary>
        /// Backed by _wpfControlUpdatedZoom: true means the WPF control changed the zoom and a
        /// layout pass is still owed.
        /// </summary>
        internal bool IsLayoutPending
        {
            get
            {
                return _wpfControlUpdatedZoom;
            }
            set
            {
                _wpfControlUpdatedZoom = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// For WPF only, use this derived renderer settings class to specify the zoom method to use. 
    /// The ImGearWpfDisplayScaleSettings object must be created and set to "ImageScaleSettings" or 
    /// "AnnotationScaleSettings" properties of the ImGearRenderSettings object for a specific view.
    /// </summary>
    public class ImGearWpfDisplayScaleSettings : ImGearDisplayScaleSettings
    {
        /// <summary>
        /// Defaults to false, so a full render is done unless a caller opts into layout-only
        /// updates.
        /// </summary>
        private bool _updateLayoutOnly = false;

        /// <summary>
        /// Initializes a new ImGearWpfDisplayScaleSettings object.
        /// </summary>
        public ImGearWpfDisplayScaleSettings()
        {
        }

        /// <summary>
        /// True if only the layout of the canvas will be affected when displaying an image. The Canvas control's 
        /// render method will not be invoked.
        /// </summary>
        public bool UpdateLayoutOnly
        {
            get
            {
                return _updateLayoutOnly;
            }
            set
            {
                _updateLayoutOnly = value;
            }
        }
    }
}
