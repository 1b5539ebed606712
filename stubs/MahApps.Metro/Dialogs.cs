// Stand-in for MahApps.Metro's dialogs (not served here): messages are WPF message boxes, progress
// is a small window of its own.
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls.Dialogs
{
    public enum MessageDialogStyle
    {
        Affirmative,
        AffirmativeAndNegative
    }

    public enum MessageDialogResult
    {
        Negative,
        Affirmative
    }

    /// <summary>
    /// Button texts; a message box shows the system's own, so these are kept only.
    /// </summary>
    public class MetroDialogSettings
    {
        public string AffirmativeButtonText { get; set; }

        public string NegativeButtonText { get; set; }
    }

    public static class DialogManager
    {
        /// <summary>
        /// Shows the message modally over the window: OK for Affirmative, Yes and No for
        /// AffirmativeAndNegative. No is Negative, the rest Affirmative.
        /// </summary>
        public static Task<MessageDialogResult> ShowMessageAsync(this MetroWindow window, string title, string message,
            MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
        {
            var buttons = style == MessageDialogStyle.AffirmativeAndNegative ? MessageBoxButton.YesNo : MessageBoxButton.OK;
            var answer = window != null
                ? MessageBox.Show(window, message, title, buttons)
                : MessageBox.Show(message, title, buttons);
            return Task.FromResult(answer == MessageBoxResult.No ? MessageDialogResult.Negative : MessageDialogResult.Affirmative);
        }

        /// <summary>
        /// Opens a small window over the window with the message and a progress bar; the returned
        /// controller sets both and closes it.
        /// </summary>
        public static Task<ProgressDialogController> ShowProgressAsync(this MetroWindow window, string title, string message,
            bool isCancelable = false, MetroDialogSettings settings = null)
        {
            var controller = new ProgressDialogController(window, title, message);
            controller.SetCancelable(isCancelable);
            return Task.FromResult(controller);
        }
    }

    public class ProgressDialogController
    {
        private readonly Window _dialog;
        private readonly TextBlock _message = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) };
        private readonly ProgressBar _progress = new ProgressBar { Minimum = 0, Maximum = 1, Height = 16 };
        private readonly Button _cancel = new Button { Content = "Cancel", HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0), Padding = new Thickness(12, 2, 12, 2) };

        internal ProgressDialogController(Window owner, string title, string message)
        {
            _message.Text = message;
            var panel = new StackPanel { Margin = new Thickness(16) };
            panel.Children.Add(_message);
            panel.Children.Add(_progress);
            panel.Children.Add(_cancel);
            _dialog = new Window
            {
                Title = title,
                Content = panel,
                Width = 400,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
                Owner = owner
            };
            _dialog.Closed += (s, e) => IsOpen = false;
            _cancel.Click += (s, e) => _dialog.Close();
            _dialog.Show();
            IsOpen = true;
        }

        public bool IsOpen { get; private set; }

        public void SetMessage(string message)
        {
            _dialog.Dispatcher.Invoke(() => _message.Text = message);
        }

        /// <summary>
        /// Progress from 0 to 1.
        /// </summary>
        public void SetProgress(double value)
        {
            _dialog.Dispatcher.Invoke(() => { _progress.IsIndeterminate = false; _progress.Value = value; });
        }

        public void SetIndeterminate()
        {
            _dialog.Dispatcher.Invoke(() => _progress.IsIndeterminate = true);
        }

        /// <summary>
        /// Shows or hides a Cancel button that closes the dialog.
        /// </summary>
        public void SetCancelable(bool value)
        {
            _dialog.Dispatcher.Invoke(() => _cancel.Visibility = value ? Visibility.Visible : Visibility.Collapsed);
        }

        public Task CloseAsync()
        {
            _dialog.Dispatcher.Invoke(() => { if (IsOpen) _dialog.Close(); });
            return Task.CompletedTask;
        }
    }
}
