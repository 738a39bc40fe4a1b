/*
 * Callback signatures for a load: success gets an NTexture, failure an error string.
 */
using FairyGUI;

public delegate void LoadCompleteCallback(NTexture texture);
public delegate void LoadErrorCallback(string error);
