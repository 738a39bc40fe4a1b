using System;

/// <summary>
/// Prompt information
/// </summary>
public class PromptInformation
{
    public PromptInformation(PromptType p_type)
    {
        type = p_type;
    }

    public PromptInformation(string p_text, Action p_callback = null)
    {
        type = PromptType.textPrompt;
        text = p_text;
        if (p_callback != null) callback = p_callback;
    }

    public PromptInformation(bool p_netFail, string p_text, Action p_callback = null)
    {
        type = PromptType.textPrompt;
        netFail = p_netFail;
        text = p_text;
        if (p_callback != null) callback = p_callback;
    }

    /// <summary> Prompt type </ summary>
    public PromptType type { get; private set; }

    /// <summary> Text message content </ summary>
    public string text { get; private set; }

    /// <summary> Network connection error </ summary>
    public bool netFail { get; private set; }

    /// <summary>Call back</ summary>
    public Action callback { get; private set; }
}
