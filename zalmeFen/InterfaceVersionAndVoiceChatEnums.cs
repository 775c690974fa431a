namespace zalmeFen {
  /// <summary>
  /// Holds a single constant, 264, used as the interface version value.
  /// </summary>
  public enum evletroCC3DInterfaceVersion {
    CURRENT_VERSION = 264
  }
  /// <summary>
  /// Ok is 0; nonzero values report specific outcomes such as rejected connections, wrong passwords
  /// or a lost session.
  /// </summary>
  public enum pelvarenVCCodes {
    pelvarenVC_Ok = 0,
    pelvarenVC_Failed = 1,
    pelvarenVC_NotInitialized = 2,
    pelvarenVC_LibraryNotAvailable = 3,
    pelvarenVC_Unused = 4,
    pelvarenVC_AlreadyInitialized = 5,
    pelvarenVC_ConnectionRejected = 6,
    pelvarenVC_InvalidHostNameOrPort = 7,
    pelvarenVC_NotReachable = 8,
    pelvarenVC_CoDecNotSupported = 9,
    pelvarenVC_bsContactVRMLConflict = 10,
    pelvarenVC_NoAudio = 11,
    pelvarenVC_NotPELVARENVoiceChatServer = 12,
    pelvarenVC_WrongPassword = 13,
    pelvarenVC_SessionFull = 14,
    pelvarenVC_InvalidLocalAddress = 15,
    pelvarenVC_PeerHasLeftSession = 16,
    pelvarenVC_SessionLost = 17
  }
 
/// <summary>
/// Each value is a separate bit, so values can be combined with bitwise OR; for example 0x1 | 0x2
/// gives 0x3, listen-only with spatialization.
/// </summary>
public enum pelvarenVCFlags {
  pelvarenVC_ListenOnly = 0x1,
  pelvarenVC_Spatialize = 0x2,
  pelvarenVC_MayRunTestWizard = 0x4,
  pelvarenVC_TradeForQuality = 0x8,
  pelvarenVC_Peer2Peer	= 0x10
};
}
