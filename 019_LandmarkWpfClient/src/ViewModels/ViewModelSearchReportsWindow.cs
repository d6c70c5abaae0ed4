/*
 * Displays a chosen report query inside a host UserControl, or a text message panel when the
 * report cannot be shown. Setting SelectedReport runs PresentReport. It validates the query's
 * parameters, builds a viewer through ReportViewerGenerator and puts the viewer's control into
 * ReportViewer.Content. Each failure path instead writes status and problem text onto a StackPanel
 * that is built once. All content changes go through ReportViewerContent, which first disposes
 * content that is an IReportViewer. PresentingReport flips on each presentation, so ExistingText
 * and ExistingVisiblity, tagged to notify on it, are read again by the view.
 */
using System;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service;
using System.Windows.Controls;
using System.Windows;



namespace Landmark.Wpf.Client.ViewModels
{
    public class ViewModelSearchReportsWindow : ViewModelBase
    {
        public ViewModelSearchReportsWindow()
            : base(false)
        {
            // The ProblemText assignment also creates ProblemBlock and sizes it for one line.
            ReportStatusText = "Preparing Report...";
            ProblemText = string.Empty;

        }

        #region Properties
        public Query SelectedReport
        {
            get
            {
                return this.GetPropertyValue<Query>("SelectedReport");
            }
            set
            {
                this.SetPropertyValue<Query>(value, "SelectedReport");
                // Runs after the value is stored, on every assignment, so setting the same query
                // again rebuilds the view.
                PresentReport();
            }
        }

        [NotifiesOnAttribute("PresentingReport")]
        public string ExistingText
        {
            get { return this.GetPropertyValue<string>("ExistingText"); }
            set { this.SetPropertyValue<string>(value, "ExistingText"); }
        }

        [NotifiesOnAttribute("PresentingReport")]
        public Visibility ExistingVisiblity
        {
            get
            {
                // Visible only when the cached order view's current Order has an Id above zero and
                // TransactionType 1. For that case the getter also sets ExistingText, for example
                // "Add to Existing Transaction (42)" for order 42. In every other case it returns
                // Collapsed and leaves ExistingText unchanged.
                if (NavigationController.Cache.ContainsKey("Landmark.Wpf.Client.Views.Orders.OrderView1"))
                {
                    Wpf.Client.Views.Orders.OrderView1 orderView = NavigationController.Cache["Landmark.Wpf.Client.Views.Orders.OrderView1"] as Wpf.Client.Views.Orders.OrderView1;
                    Order eo = orderView.GetViewModelInstance().CurrentItem;

                    if (eo?.Id > 0 && eo is Order &&
                        eo?.TransactionType == 1)
                    {
                        ExistingText = string.Format("Add to Existing Transaction ({0})", eo.Id);
                        return System.Windows.Visibility.Visible;
                    }
                }
                return System.Windows.Visibility.Collapsed;
            }
        }

        public bool PresentingReport
        {
            get { return this.GetPropertyValue<bool>("PresentingReport"); }
            set { this.SetPropertyValue<bool>(value, "PresentingReport"); }
        }

        private void PresentReport()
        {
            //This toggles the ExistingVisibility Property of the Add To Existing Check Box in the Search Reports Window
            PresentingReport = !PresentingReport;

            ReportStatusText = "Preparing Report...";
            ProblemText = "";
            // Shows the panel before generation starts, so "Preparing Report..." is on screen
            // while the report is built.
            ShowMessagePanel();

            if (SelectedReport != null)
            {
                // An empty string means the parameters are valid. Any other text is shown as the
                // problem.
                String ParameterValidationError = SelectedReport.ParametersAreValid();
               
                if (ParameterValidationError.Length == 0)
                {
                    try
                    {
                        TraceLogging.LogInfo("--------------------------------------");
                        TraceLogging.LogInfo("ViewModelSearchReportsWindow.PresentReport - Start");

                        ReportViewerGenerator prvGenerator = new ReportViewerGenerator();
                        IReportViewer rpt = prvGenerator.GetReportView(SelectedReport);

                        // The generator reports failure through its Error string rather than by
                        // throwing. On failure the method returns before ReportViewerContent
                        // changes, so the message panel stays displayed.
                        if (prvGenerator.Error.Length > 0)
                        {
                            ReportStatusText = "There was a problem preparing your report:";
                            ProblemText = prvGenerator.Error;
                            ShowMessagePanel();

                            TraceLogging.LogInfo("ViewModelSearchReportsWindow.PresentReport - Error: " + prvGenerator.Error);
                            TraceLogging.LogInfo("ViewModelSearchReportsWindow.PresentReport - End");
                            return ;
                        }

                        rpt.Window = null;
                        rpt.Window = MainWindow.GetInstance(); 
                        // The viewer is kept in ReportV and also in the host's Tag, while its
                        // ReportViewer control becomes the displayed content.
                        ReportV = rpt;
                        ReportViewerContent = rpt.ReportViewer;
                        ReportViewer.Tag = rpt;

                        TraceLogging.LogInfo("ViewModelSearchReportsWindow.PresentReport - End");
                        TraceLogging.LogInfo("");
                    }
                    catch (System.Data.SqlClient.SqlException ex)
                    {
                        ReportStatusText = "There was a sql exception while preparing your report:";
                        ProblemText = ex.Message;
                        ShowMessagePanel();
                    }
                    catch (Exception ex)
                    {
                        ReportStatusText = "There was a problem preparing your report:";
                        ProblemText = ex.Message;
                        ShowMessagePanel();
                    }
                }
                else
                {
                    ReportStatusText = "Some parameter(s) are not valid:";
                    ProblemText = ParameterValidationError;
                    ShowMessagePanel();
                }
            }
            else
            {
                ReportStatusText = "Please select a report.";
                ProblemText = string.Empty;
                ShowMessagePanel();
            }
        }
        #endregion        

        private StackPanel _messagePanel;
        /// <summary>
        /// Built on first read from the spacer, status and problem blocks, in that order. A
        /// replacement panel set through the setter does not include those blocks.
        /// </summary>
        public StackPanel MessagePanel
        {
            get
            {
                if (_messagePanel == null)
                {
                    _messagePanel = new StackPanel();
                    _messagePanel.Children.Add(ReportSpacerBlock);
                    _messagePanel.Children.Add(ReportStatusBlock);
                    _messagePanel.Children.Add(ProblemBlock);
                }
                return _messagePanel;
            }
            set { _messagePanel = value; }
        }

        private TextBlock _statusbox;
        public TextBlock ReportStatusBlock
        {
            get
            {
                // Created once, with white, centered, wrapping text and a starting height of 50.
                // The setter ignores any value, so this block is never replaced.
                if(_statusbox == null)
                {
                    _statusbox = new TextBlock
                    {
                        TextAlignment = System.Windows.TextAlignment.Center,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                        VerticalAlignment = System.Windows.VerticalAlignment.Top,
                        FlowDirection = FlowDirection.LeftToRight,
                        TextWrapping = TextWrapping.Wrap,
                        Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFFFFFFF"),
                        Height = 50,
                        FontSize = 14,
                        TextTrimming = System.Windows.TextTrimming.None,
                        LineHeight = 20
                    };
                }

                return _statusbox;
            }
            set
            {
              
            }
        }
        

        private TextBlock _spacerbox;
        public TextBlock ReportSpacerBlock
        {
            get
            {
                if (_spacerbox == null)
                {
                    // A 200-unit-high empty block that pushes the message text down the panel.
                    _spacerbox = new TextBlock { Height = 200,  };
                }

                return _spacerbox;
            }
            set
            {
                
            }
        }

        private TextBlock _problembox;
        public TextBlock ProblemBlock
        {
            get
            {
                if (_problembox == null)
                {
                    _problembox = new TextBlock
                    {
                        TextAlignment= System.Windows.TextAlignment.Center,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                        VerticalAlignment = System.Windows.VerticalAlignment.Top,
                        FlowDirection = FlowDirection.LeftToRight,
                        TextWrapping = TextWrapping.Wrap,
                        Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFFFFFFF"),
                        Height = 50,
                        FontSize = 14,
                        TextTrimming = System.Windows.TextTrimming.None,
                        LineHeight = 20
                    };
                }

                return _problembox;
            }
            set
            {
         
            }
        }

        #region Accessors

        public string ReportStatusText { get; set; }

        private string _problemText = string.Empty;
        public string ProblemText
        { 
            get { return _problemText; } 
            // Resizes ProblemBlock before storing the text, so the height always fits the latest
            // message.
            set { HandleTextChanged(ProblemBlock, value); _problemText = value; } 
        }
        private void HandleTextChanged(TextBlock box, string text)
        {
            // Splits on '\r' and '\n' separately, and null counts as empty. "a\r\nb" yields 3
            // pieces ("a", "", "b"), giving 50 + (60 - 1) = 109. Single-line or empty text yields
            // 1 piece and a height of 69.
            int num = (text ?? string.Empty).Split("\r\n".ToCharArray()).Length;
            box.Height = (50 + ((20 * num) - 1));

        }

        private void ShowMessagePanel()
        {
            // Copies the current texts into the blocks before showing the panel. Because it
            // assigns through ReportViewerContent, a report viewer on display is disposed and
            // replaced.
            ReportStatusBlock.Text = ReportStatusText;
            ProblemBlock.Text = ProblemText;
            ReportViewerContent = MessagePanel;
            ReportViewer.Visibility = Visibility.Visible;
        }
              

        private UserControl _reportViewer;
        public UserControl ReportViewer
        {
            get
            {
                // Created on first read and kept. The setter ignores any value, so the host stays
                // the same control and only its Content changes.
                return (this._reportViewer ?? (this._reportViewer = new UserControl()));
            }
            set
            {
            }
        }
        public IReportViewer ReportV { get; set; }

        public object ReportViewerContent
        {
            get
            {
                return this.ReportViewer.Content;
            }
            set
            {
                // Disposes the old content before assigning the new, then raises the change for
                // ReportViewer. If either step throws, the message is shown in a box and the
                // content may stay as it was.
                try
                {
                    TryDisposeContent();
                    this.ReportViewer.Content = value;
                    this.RaisePropertyChanged("ReportViewer");
                }
                catch (Exception ex)
                {
                    new MessageBoxService().Show(ex.Message, "ERROR!", (ContentControl)null);

                }
            }
        }

        
      
        private void TryDisposeContent()
        {
            // Only content that implements IReportViewer is disposed. Other content, such as the
            // message panel, is simply replaced.
            if ((ReportViewer.Content != null) && (ReportViewer.Content is IReportViewer))
            {
                (ReportViewer.Content as IReportViewer)?.Dispose();
            }
        }

        #endregion
    }
}
