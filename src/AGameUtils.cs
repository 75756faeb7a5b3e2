using UnityEngine;

/// <summary>
/// Opens the store and mail links whose addresses GameConstants holds.
/// </summary>
public static class AGameUtils {

    public static void moreAppsLink()
    {
        Application.OpenURL(GameConstants.MORE_APPS_URL);
    }

    public static void rateUsLink()
    {
        Application.OpenURL("market://details?id=" + GameConstants.PACKAGE_NAME);
    }

    public static void SendFeedbackMail()
    {
        string subject = System.Uri.EscapeDataString(GameConstants.EMAIL_SUBJECT + " " + GameConstants.EMAIL_VERSION);
        Application.OpenURL("mailto:" + GameConstants.EMAIL_ID + "?subject=" + subject);
    }
}
