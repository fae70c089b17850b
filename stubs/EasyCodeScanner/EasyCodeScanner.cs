// Stand-in for the EasyCodeScanner plugin (the QR code scanner): there is no camera; the host's
// `scan TEXT` is what a launched scanner decodes (EasyCodeScanner.Decode).
using System;
using UnityEngine;

public static class EasyCodeScanner
{
    public static event Action<string> OnScannerMessage;
    public static event Action<string> OnScannerEvent;
    public static event Action<string> OnDecoderMessage;

    static bool scannerOpen;

    /// <summary>The plugin's native side needs no set-up here.</summary>
    public static void Initialize()
    {
    }

    /// <summary>Opens the scanner; showUI and defaultTextUI only concern its screen, which is not drawn.</summary>
    public static void launchScanner(bool showUI, string defaultTextUI)
    {
        scannerOpen = true;
    }

    public static void closeScanener()
    {
        scannerOpen = false;
    }

    /// <summary>
    /// Host-facing: the open scanner decodes text. The scanner closes and OnScannerMessage is
    /// raised with the text; false (and nothing happens) if no scanner is open.
    /// </summary>
    public static bool Decode(string text)
    {
        if (!scannerOpen) return false;
        scannerOpen = false;
        Action<string> handlers = OnScannerMessage;
        if (handlers != null) Engine.Guard("EasyCodeScanner.OnScannerMessage", () => handlers(text));
        return true;
    }
}
