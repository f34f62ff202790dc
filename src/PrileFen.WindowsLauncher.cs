/*
 * Verifies that the portable HTML release sits beside the executable and then hands its index.html
 * to the shell's default handler. Main accepts either no arguments or exactly "--check". It
 * verifies files through HasRequiredFiles and only then starts the ProcessStartInfo built by
 * GetStartInfo. Exit codes are 64 for bad arguments, 2 for missing files, 3 for a failed launch
 * and 0 on success. Errors are shown in dialogs with text chosen by Message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

/// <summary>Minimal per-user Windows launcher for the portable HTML release.</summary>
internal static class Launcher
{
    private const string ProductName = "PrileFen Software 1.3.0";

    /// <summary>
    /// Picks one of three texts by the two-letter UI language code, so "de-AT" gives German, and
    /// any language other than Spanish or German falls back to English.
    /// </summary>
    private static string Message(string es, string en, string de)
    {
        string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        if (language == "es") return es;
        if (language == "de") return de;
        return en;
    }

    internal static bool HasRequiredFiles(string directory)
    {
        // Paths are relative to the launcher's own directory; "assets/prilefen-logo.png" is joined
        // with a forward slash, and Windows file APIs accept that separator.
        string[] required = { "index.html", "app.js", "config.js", "styles.css", "assets/prilefen-logo.png" };
        foreach (string relative in required)
        {
            // Stops at the first missing file and reports failure without checking the rest.
            if (!File.Exists(Path.Combine(directory, relative))) return false;
        }
        return true;
    }

    /// <summary>
    /// UseShellExecute lets Windows resolve the file association for a document; without it,
    /// starting a non-executable .html file fails.
    /// </summary>
    internal static ProcessStartInfo GetStartInfo(string directory)
    {
        // The release remains an HTML application: this launcher only starts the
        // default handler for the local file:// URL, passing no network arguments.
        return new ProcessStartInfo
        {
            FileName = Path.Combine(directory, "index.html"),
            WorkingDirectory = directory,
            UseShellExecute = true,
            Verb = "open"
        };
    }

    /// <summary>
    /// Windows Forms dialogs and shell execution expect a single-threaded apartment.
    /// </summary>
    [STAThread]
    private static int Main(string[] args)
    {
        string directory = AppDomain.CurrentDomain.BaseDirectory;
        // The flag is case-sensitive and must be the only argument, so "--check extra" or
        // "--CHECK" yields exit code 64.
        bool checkOnly = args.Length == 1 && args[0] == "--check";
        if (args.Length != 0 && !checkOnly) return 64;
        if (!HasRequiredFiles(directory))
        {
            // Check mode stays silent so a script can read exit code 2 without a dialog blocking
            // it.
            if (!checkOnly) MessageBox.Show(
                Message(
                    "La instalación está incompleta. Vuelve a ejecutar el instalador oficial de PrileFen en esta misma cuenta de Windows. No borres los datos del navegador.\n\nSoporte: help@support.example",
                    "The installation is incomplete. Run the official PrileFen installer again in this Windows account. Do not clear your browser data.\n\nSupport: help@support.example",
                    "Die Installation ist unvollständig. Führen Sie das offizielle PrileFen-Installationsprogramm in diesem Windows-Konto erneut aus. Löschen Sie keine Browserdaten.\n\nSupport: help@support.example"),
                ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return 2;
        }
        // Check mode ends here after the file check, without launching anything.
        if (checkOnly) return 0;
        try
        {
            Process.Start(GetStartInfo(directory));
            return 0;
        }
        catch (Exception exception)
        {
            // Only these four launch failures get the dialog and exit code 3; any other exception
            // is rethrown out of Main.
            if (!(exception is System.ComponentModel.Win32Exception || exception is InvalidOperationException || exception is System.Security.SecurityException || exception is UnauthorizedAccessException)) throw;
            MessageBox.Show(
                Message(
                    "No fue posible abrir PrileFen. Comprueba que tienes un navegador predeterminado para archivos HTML. Si actualizaste PrileFen, utiliza el mismo navegador y perfil que antes.\n\nSoporte: help@support.example",
                    "PrileFen could not be opened. Check that a default browser is assigned to HTML files. If you updated PrileFen, use the same browser and profile as before.\n\nSupport: help@support.example",
                    "PrileFen konnte nicht geöffnet werden. Prüfen Sie, ob HTML-Dateien einem Standardbrowser zugeordnet sind. Verwenden Sie nach einem Update denselben Browser und dasselbe Profil wie zuvor.\n\nSupport: help@support.example"),
                ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return 3;
        }
    }
}
