namespace Contact3D_TaraPlayerLibLib
{
    /// <summary>
    /// Defines the enum Contact3DInterfaceVersion
    /// </summary>
    public enum Contact3DInterfaceVersion
    {

        /// <summary>
        /// Defines the CURRENT_VERSION
        /// </summary>
        CURRENT_VERSION = 264,
    }

    /// <summary>
    /// Defines the enum EventObserver
    /// </summary>
    public enum EventObserver
    {
        /// <summary>
        /// Defines the INITIALIZED
        /// </summary>
        INITIALIZED = 0,

        /// <summary>
        /// Defines the SHUTDOWN
        /// </summary>
        SHUTDOWN = 1,

        /// <summary>
        /// Defines the URL_ERROR
        /// </summary>
        URL_ERROR = 2,

        /// <summary>
        /// Defines the URL_LOADED
        /// </summary>
        URL_LOADED = 3,

        /// <summary>
        /// Defines the FIELD_CHANGED
        /// </summary>
        FIELD_CHANGED = 4,

        /// <summary>
        /// Defines the ANCHOR_CLICKED
        /// </summary>
        ANCHOR_CLICKED = 5,

        /// <summary>
        /// Defines the START_RENDERING
        /// </summary>
        START_RENDERING = 6,

        /// <summary>
        /// Defines the END_RENDERING
        /// </summary>
        END_RENDERING = 7,
    }
}
