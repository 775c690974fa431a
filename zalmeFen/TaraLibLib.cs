/*
 * Declares four int-backed enums for browser object indices, observer flags, UI modes and observer
 * events, with no behaviour of their own.
 */
namespace zalmeFen
{
	#region Enums

	/// <summary>
	/// Values run consecutively from 0 to 13, so each name maps to a distinct index.
	/// </summary>
	public enum BrowserObjects : int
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
	/// Each value is a distinct power of two, so flags combine bitwise, e.g. OBSERVE_ANCHOR |
	/// OBSERVE_URLLOADING gives 10.
	/// </summary>
	public enum BrowserObserverFlags : int
	{
		OBSERVE_MESSAGE = 1,
		OBSERVE_ANCHOR = 2,
		OBSERVE_VIEWPOINT = 4,
		OBSERVE_URLLOADING = 8,
		OBSERVE_URLERRORS = 16,
	}

	public enum BrowserUiMode : int
	{
		BROWSER_UI_NONE = 0,
		BROWSER_UI_SIMPLE = 1,
		BROWSER_UI_STANDARD = 2,
		BROWSER_UI_EXPERT = 3,
	}

	/// <summary>
	/// Sequential values 0 to 7 rather than bits, so one value names exactly one event.
	/// </summary>
	public enum EventObserver : int
	{
		INITIALIZED = 0,
		SHUTDOWN = 1,
		URL_ERROR = 2,
		URL_LOADED = 3,
		FIELD_CHANGED = 4,
		ANCHOR_CLICKED = 5,
		START_RENDERING = 6,
		END_RENDERING = 7,
	}
	#endregion Enums
}
