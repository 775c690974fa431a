/*
 * Declares three groups of integer constants with no behavior: object slots numbered in sequence,
 * single-bit observer flags and ordered UI levels.
 */
namespace Contact3D_TaraPlayerLibLib
{
    /// <summary>
    /// Values run without gaps from 0 to 13.
    /// </summary>
    public enum BrowserObjects
    {
        BROWSER_OBJECT_DIRECTDRAW = 0,
        BROWSER_OBJECT_DIRECT3D = 1,
        BROWSER_OBJECT_DIRECT3DDEVICE = 2,
        BROWSER_OBJECT_DIRECT3DVIEWPORT = 3,
        BROWSER_OBJECT_DD_FRONTBUFFER = 4,
        BROWSER_OBJECT_DD_BACKBUFFER = 5,
        BROWSER_OBJECT_DD_ZBUFFER = 6,
        BROWSER_OBJECT_DIRECTSOUND = 7,
        BROWSER_OBJECT_DIRECTSOUND3DLISTENER = 8,
        BROWSER_OBJECT_RSX = 9,
        BROWSER_OBJECT_RSX_LISTENER = 10,
        BROWSER_OBJECT_pelvarenVoiceChat = 11,
        BROWSER_OBJECT_BROWSER = 12,
        BROWSER_OBJECT_MEDIAFILTER = 13,
    }
    /// <summary>
    /// Each value is a distinct power of two, so flags can be OR'd into one mask; for example,
    /// OBSERVE_MESSAGE | OBSERVE_URLERRORS gives 17.
    /// </summary>
    public enum BrowserObserverFlags
    {
        OBSERVE_MESSAGE = 1,
        OBSERVE_ANCHOR = 2,
        OBSERVE_VIEWPOINT = 4,
        OBSERVE_URLLOADING = 8,
        OBSERVE_URLERRORS = 16,
    }
    /// <summary>
    /// Levels rise from 0 to 3.
    /// </summary>
    public enum BrowserUiMode
    {
        BROWSER_UI_NONE = 0,
        BROWSER_UI_SIMPLE = 1,
        BROWSER_UI_STANDARD = 2,
        BROWSER_UI_EXPERT = 3,
    }
}
