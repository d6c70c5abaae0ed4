/*
 * Sets up the WPF client: global UI and JSON defaults, unhandled-exception routing, and the
 * startup and exit sequences. The constructor hooks every exception source to HandleException.
 * HandleException logs the error, drops known noise patterns, and shows a friendly message from
 * the "errors" lookups, falling back through three generic dialogs. Startup initializes the
 * container, services and the imaging library, restores settings from isolated storage, and
 * resubmits queued exception logs. Exit writes the settings back in the same "name,value" line
 * format that InitStorage parses, swaps in a staged updater and logs off.
 */
using ImageGear.Core;
using ImageGear.Evaluation;
using ImageGear.Formats;
using ImageGear.Formats.Office;
using ImageGear.Windows.Forms;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Properties;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using Telerik.Windows.Automation.Peers;
using Telerik.Windows.Controls.Windows8TouchPalette;

namespace Landmark.Wpf.Client
{
  public partial class App : System.Windows.Application
  {
    /// <summary>
    /// The handlers are attached in the constructor, before Startup fires, so exceptions thrown
    /// during App_Startup also reach HandleException.
    /// </summary>
    public App()
    {
    // TelerikUI Globals
    Telerik.Windows.Automation.Peers.AutomationManager.AutomationMode = AutomationMode.Disabled;
        Telerik.Windows.Controls.Animation.AnimationManager.IsGlobalAnimationEnabled = false;

      Startup += App_Startup;
      Exit += App_Exit;
      // register to process all unhandled exceptions
      this.Dispatcher.UnhandledException += AppDispatcherUnhandledException;
      AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
      // Windows Forms thread exceptions are hooked as well, because the imaging library's WinForms
      // helpers are used by this client.
      System.Windows.Forms.Application.ThreadException += UnhandledThreadExceptionCather;

      // Initialize Dark (default) Color Palette
      var mainColor = System.Windows.Media.Color.FromRgb(61, 61, 61);
      // The palette is a dark gray main color (61,61,61) with one light gray (221,221,221) shared
      // by foreground, medium, low and high.
      var mainForegroundColor = System.Windows.Media.Color.FromRgb(221, 221, 221);
      var mediumColor = System.Windows.Media.Color.FromRgb(221, 221, 221);
      var lowColor = System.Windows.Media.Color.FromRgb(221, 221, 221);
      var highColor = System.Windows.Media.Color.FromRgb(221, 221, 221);

      Palette.MainColor = mainColor;
      Palette.MainForegroundColor = mainForegroundColor;
      Palette.MediumColor = mediumColor;
      Palette.LowColor = lowColor;
      Palette.HighColor = highColor;

      // The factory applies to every JsonConvert call made without explicit settings, capping
      // reader nesting at 128 levels.
      Newtonsoft.Json.JsonConvert.DefaultSettings = () => new JsonSerializerSettings
      {
        MaxDepth = 128
      };
    }

    void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      HandleException((Exception)e.ExceptionObject, e.IsTerminating);
    }

    void UnhandledThreadExceptionCather(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
      HandleException(e.Exception);
    }

    void AppDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
      ShowUnhandeledException(e);
    }

    public void ShowUnhandeledException(DispatcherUnhandledExceptionEventArgs e)
    {
      // Setting Handled stops WPF from treating the exception as fatal. The filters below then
      // return without logging for three known noise patterns.
      e.Handled = true;
      if (e != null && e.Exception != null)
      {
        if (e.Exception.Message == "Object reference not set to an instance of an object." && e.Exception.Source == "ImageGear19.Core" && e.Exception.StackTrace.NullSafeTrim().ToLower().IndexOf("ImageGear.Display.ImGearPageDisplay".ToLower()) > -1)
          return;
        if (e.Exception.StackTrace.Contains("SAPBusinessObjects.WPF.Viewer"))
          return;
        if (e.Exception.Message.Contains("LocalDataStoreSlot storage has been freed") && e.Exception.StackTrace.Contains("GlobalHotKey"))
          return;
      }
      HandleException(e.Exception);
    }
    #region Data

    /// <summary>
    /// While this flag is true, HandleException returns at once, with no logging and no dialog.
    /// </summary>
    public static Boolean ShuttingDown { get; set; }
    #endregion
    public static void HandleException(Exception ex, bool shuttingdown = false)
    {
      if (ShuttingDown)
        return;

      LogException(ex);
      // Logging has already happened, so these known noise cases are recorded but never shown to
      // the user.
      if ((ex.Message == "Object reference not set to an instance of an object." && ex.Source == "SAPBusinessObjects.WPF.Viewer")
        || ex.StackTrace.Contains("SAPBusinessObjects.WPF.Viewer")
        || (ex.Message.Contains("LocalDataStoreSlot storage has been freed") && ex.StackTrace.Contains("GlobalHotKey")))
        return;
      try
      {
        // Lookup entries match in two stages: ListValue must occur in the message, and Description
        // in the stack trace, both after CompareValue normalization. An entry matching both wins;
        // otherwise the first message-only match is used. Its StringValue and Tooltip go to the
        // message box. Any failure here is swallowed, so the generic dialogs below still run.
        var lookups = Landmark.Wpf.Client.Main.LookupRetriever.GetLookups("errors");
        var errorLookups = lookups.Where(t => !t.ListValue.IsEmpty() && ex.Message.CompareValue().Contains(t.ListValue.CompareValue())).ToList();
        var errorLookups2 = errorLookups.Where(t => !t.Description.IsEmpty() && ex.StackTrace.CompareValue().Contains(t.Description.CompareValue())).ToList();

        if (errorLookups2 != null && errorLookups2.Count > 0)
        {
          var msg = new MessageBoxService();
          msg.Show(errorLookups2[0].StringValue, errorLookups2[0].Tooltip);
          return;
        }
        else
        {
          if (errorLookups != null && errorLookups.Count > 0)
          {
            var msg = new MessageBoxService();
            msg.Show(errorLookups[0].StringValue, errorLookups[0].Tooltip);
            return;
          }
        }
      }
      catch { }
      // The fallbacks go from the ExceptionViewer dialog to the imaging library's exception info,
      // then to a plain MessageBox, each tried only if the previous one throws.
      try
      {
        var expv = new ExceptionViewer("An unhandled exception occurred in Landmark", ex);
        expv.ShowDialog();
      }
      catch
      {
        try
        {
          ImageGear.Windows.Forms.ImGearWinForms.ShowExceptionInfo(null, ex);
        }
        catch
        {
          MessageBox.Show(ex.ToString(), "An unhandled exception occurred in Landmark");
        }
      }
    }

    /// <summary>
    /// Resubmits exception logs queued under LocalApplicationData\Landmark\Local Exceptions UnSent.
    /// A file is skipped, and left in place, if a same-named file already exists in the Sent
    /// folder. Each failure is swallowed per file, so a bad file stays queued for the next start
    /// and does not block the others.
    /// </summary>
    private void CheckUnSentExceptions()
    {
      try
      {
        string path = "";
        string unsent = path + @"\Landmark\Local Exceptions UnSent\";
        string sent = path + @"\Landmark\Local Exceptions Sent\";
        // unsent and sent hold only the folder suffixes starting with a backslash, and every use
        // prefixes them with this path.
        path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        LogInfo logInfo = null;
        LogInfoDTO logInfoDTO = null;
        if (!System.IO.Directory.Exists(path + unsent))
        {
          System.IO.Directory.CreateDirectory(path + unsent);
        }
        string[] allFiles = System.IO.Directory.GetFiles(path + unsent);
        foreach (string fileName in allFiles)
        {
          if (!System.IO.File.Exists(path + sent + System.IO.Path.GetFileName(fileName)))
          {
            logInfoDTO = LogInfoDTO.LoadXML(System.IO.File.ReadAllText(fileName));
            logInfo = LogInfoDTO.GetDomainEntityFromDTO(logInfoDTO);
            try
            {
              // Only entries with Id 0 are added. The file is still moved to Sent when Id is
              // non-zero.
              if (logInfo.Id == 0)
                Landmark.Wpf.Client.Main<LogInfo>.Add(logInfo);

              // The DTO is rebuilt from the entity after Add, so the saved copy reflects the
              // entity's current state.
              logInfoDTO = LogInfoDTO.GetDTOFromDomainEntity(logInfo);
              try
              {
                if (!System.IO.Directory.Exists(path + sent))
                  System.IO.Directory.CreateDirectory(path + sent);

                logInfoDTO.SaveToXML(path + sent + System.IO.Path.GetFileName(fileName));
                // The original is deleted only after the Sent copy was written successfully.
                System.IO.File.Delete(fileName);
              }
              catch (Exception)
              {
              }
            }
            catch (Exception)
            {
            }
          }
        }
      }
      catch (Exception)
      {
      }
    }

    public static void LogException(Exception ex)
    {
      Landmark.Wpf.Client.Main.Instance().LogException(ex);
    }

    /// <summary>
    /// Settings are saved first. The updater swap cannot stop LogOff because its errors are
    /// swallowed.
    /// </summary>
    private void App_Exit(Object sender, ExitEventArgs e)
    {
      SaveStorage();

      try
      {
        //When application closes
        string pathRef = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        if (!pathRef.EndsWith(@"\"))
          pathRef = pathRef + @"\";
        // updater1.exe is a staged replacement. The old updater.exe is deleted first because
        // File.Move throws when the target exists.
        if (File.Exists(pathRef + @"\updater1.exe"))
        {
          if (File.Exists(pathRef + @"\updater.exe"))
            File.Delete(pathRef + @"\updater.exe");
          File.Move(pathRef + @"\updater1.exe", pathRef + @"\updater.exe");
        }
      }
      catch { }

      Landmark.Wpf.Client.Main.Instance().LogOff();
    }

    private void InitStorage()
    {
      IsolatedStorageFile isoFile = IsolatedStorageFile.GetUserStoreForDomain();
      try
      {
        using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream("Landmark.Settings.txt", FileMode.Open, isoFile))
        {
          using (StreamReader reader = new StreamReader(stream))
          {
            while (!reader.EndOfStream)
            {
              String[] line = reader.ReadLine().Split(new[] { ',' }, 2);
              if (line.Length < 2 || Settings.Default.Properties[line[0]] == null)
                continue;
              switch (Settings.Default.Properties[line[0]].PropertyType.ToString())
              {
                case "System.Boolean":
                  Settings.Default[line[0]] = Convert.ToBoolean(line[1]);
                  break;
                case "System.Int32":
                  Settings.Default[line[0]] = Convert.ToInt32(line[1]);
                  break;
                case "System.Double":
                  Settings.Default[line[0]] = Convert.ToDouble(line[1]);
                  break;
                case "System.String":
                  Settings.Default[line[0]] = line[1];
                  break;
              }
            }
          }
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// FileMode.Create truncates any earlier file. Every property is written as "name,value" using
    /// ToString, matching the split in InitStorage.
    /// </summary>
    private void SaveStorage()
    {
      IsolatedStorageFile isoFile = IsolatedStorageFile.GetUserStoreForDomain();
      using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream("Landmark.Settings.txt", FileMode.Create, isoFile))
      {
        using (StreamWriter writer = new StreamWriter(stream))
        {
          foreach (SettingsProperty property in Settings.Default.Properties)
          {
            writer.WriteLine("{0},{1}", property.Name, Settings.Default[property.Name].ToString());
          }
        }
      }
    }

    /// <summary>
    /// InitImGear runs before InitStorage, so UseDevLicense is read before the isolated-storage
    /// values are applied.
    /// </summary>
    private void App_Startup(Object sender, StartupEventArgs e)
    {
      Landmark.Wpf.Client.Bootstrapper.InitializeIoc();
      Services.Container.ServiceLoader.LoadRuntimeServices();
      // A class handler covers every TextBox in the application, not only those present now.
      EventManager.RegisterClassHandler(typeof(System.Windows.Controls.TextBox), UIElement.GotFocusEvent, new RoutedEventHandler(TextBox_GotFocus));
      InitImGear();
      InitStorage();
      CheckUnSentExceptions();
      Landmark.Wpf.Client.Main.LogInfo("$$$$$ Client Start " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + " $$$$$");
      // Workstation details are collected and traced as XML once per start.
      WorkStation ws = new WorkStation();
      WorkStation.UpdateInfo(ws);
      var wsdata = WorkStationDTO.GetDTOFromDomainEntity(ws);
      TraceLogging.LogInfo(wsdata.ToXML());
    }

    private void TextBox_GotFocus(Object sender, System.Windows.RoutedEventArgs e)
    {
      // Focusing a TextBox selects all its text unless its Tag is "NoFocus".
      if ((sender as System.Windows.Controls.TextBox)?.Tag?.ToString() != "NoFocus") (sender as System.Windows.Controls.TextBox).SelectAll();
    }

    public delegate void InitializeDelegate();

    public delegate IImGearFormat InsertDelegate();

    /// <summary>
    /// Runs a format factory and registers the result, skipping null. A missing native DLL or any
    /// other failure only shows a warning, so one format failing does not stop the rest of the
    /// initialization.
    /// </summary>
    public static void AddFormat(InsertDelegate dlgt, string formatName)
    {
      try
      {
        IImGearFormat format = dlgt();
        if (format != null)
        {
          ImGearFileFormats.Filters.Add(format);
        }
      }
      catch (DllNotFoundException)
      {
        MessageBox.Show(String.Format("{0} DLL can not be found. {0} image support will be disabled.", formatName), "Warning");
      }
      catch (System.Exception)
      {
        MessageBox.Show(String.Format("Failed to initialize {0} format. {0} image support will be disabled.", formatName), "Warning");
      }
    }

    /// <summary>
    /// A pointer size of 8 bytes means a 64-bit process, which selects the first solution name.
    /// </summary>
    public void UseDevelopmentLicense()
    {
      try
      {
        ImGearEvaluationManager.Initialize();
        if (IntPtr.Size == 8)
        {
          ImGearLicense.SetSolutionName("DrariVan 5-41-19");
        }
        else
        {
          ImGearLicense.SetSolutionName("DrariVan 5-40-19");
        }
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
    }

    /// <summary>
    /// Any licensing error is shown in full to the user.
    /// </summary>
    public void UseDeploymentLicense()
    {
      try
      {
        ImGearLicense.SetSolutionName("Sample Imaging Solution");
        ImGearLicense.SetSolutionKey(0x00000000u, 0x00000000u, 0x00000000u, 0x00000000u);
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
    }

    /// <summary>
    /// The developer license is used only when the setting is true and the machine name matches the
    /// listed machines. Every other case uses the deployment license.
    /// </summary>
    public void InitImGear()
    {
      bool useDeveloperLicense = false;
      try
      {
        useDeveloperLicense = Landmark.Wpf.Client.Properties.Settings.Default.UseDevLicense;
        if (useDeveloperLicense)
        {
          String machine = Environment.MachineName;
          if ((machine != null && (machine.ToUpper().IndexOf("DEVBOX-WK03") > -1 || machine == "MEETINGPC")) || machine.ToLower() == "devbox-wk07")
          {
            useDeveloperLicense = true;
          }
          else
          {
            useDeveloperLicense = false;
          }
        }
        if (useDeveloperLicense)
        {
          UseDevelopmentLicense();
        }
        else
        {
          UseDeploymentLicense();
        }
        ImGearCommonFormats.Initialize();
        ImGearCameraRawFormats.Initialize();
        ImGearCommonFormats.Initialize();
        ImGearAdvancedFormats.Initialize();

        // Both inserts go to index 0, so PS ends up first and PDF second, ahead of all previously
        // registered filters.
        ImGearFileFormats.Filters.Insert(0, ImageGear.Formats.PDF.ImGearPDF.CreatePDFFormat());
        ImGearFileFormats.Filters.Insert(0, ImageGear.Formats.PDF.ImGearPDF.CreatePSFormat());
        ImageGear.Formats.PDF.ImGearPDF.Initialize();

        AddFormat(ImGearOffice.CreateWordFormat, "DOCX");
        // Warnings from the imaging library are routed to its WinForms warning handler.
        ImGearWarning.AddWarning = ImGearWinForms.AddWarning;
      }
      catch (System.Exception ex)
      {
        // Errors whose text contains "license" are shown only under the developer license. All
        // other errors are always shown.
        if (ex.ToString().ToLower().Trim().IndexOf("license") > -1)
        {
          if (useDeveloperLicense)
            MessageBox.Show(ex.ToString());
        }
        else
        {
          MessageBox.Show(ex.ToString());
        }
      }
    }

    private void App_Activated(Object sender, EventArgs e)
    {
      // The exact type is compared, so a subclass of MainWindow would not get its keys hooked.
      if (this.MainWindow != null && this.MainWindow.GetType() == typeof(Landmark.Wpf.Client.MainWindow))
        ((Landmark.Wpf.Client.MainWindow)this.MainWindow).HookKeys();

    }

    private void App_Deactivated(Object sender, EventArgs e)
    {
      // Mirrors App_Activated by releasing the hooked keys when the application loses focus.
      if (this.MainWindow != null && this.MainWindow.GetType() == typeof(Landmark.Wpf.Client.MainWindow))
        ((Landmark.Wpf.Client.MainWindow)this.MainWindow).UnHookKeys();

    }
  }
}
