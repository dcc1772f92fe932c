/*
 * Lets XAML attach a command to a Button so that a click passes the button's file info and file
 * link to that command. Setting Command hooks the Click handler. The other two attached
 * properties, FileInfoDataContract and ImageToDetach, are read only at click time, so they can be
 * set or rebound in any order before the click.
 */
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Scan.EventArgs;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Scan.AttachedProperties
{
    public class DetachImageCommand
    {
        #region Command

        /// <summary>
        /// Defaults to null. The change callback runs whenever a different value is set, including
        /// a change back to null.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(DetachImageCommand),
                                                new PropertyMetadata(null, OnCommandAttached));

        public static ICommand GetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Runs on every change of the property; the Click handler is removed before it is added,
        /// so a button holds it only once. The handler stays attached to the button.
        /// </summary>
        private static void OnCommandAttached(DependencyObject dependencyObject,
                                              DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var button = dependencyObject as Button;
            if (button != null)
            {
                button.Click -= ControlMouseClick;
                button.Click += ControlMouseClick;
            }
        }

        /// <summary>
        /// Reads the attached values from the sender, so this one static handler serves every
        /// button. If the button has no command set, a click does nothing.
        /// </summary>
        private static void ControlMouseClick(object sender, RoutedEventArgs e)
        {
            var control = sender as FrameworkElement;

            if (control != null)
            {
                var command = GetCommand(control);
                if (command != null)
                {
                    // Both properties default to null, so an unset one reaches the command as
                    // null.
                    var detachCommandEventArg = new DetachCommandEventArg
                                                {
                                                    FileInfoDataContract = GetFileInfoDataContract(control),
                                                    ImageToDetach = GetImageToDetach(control)
                                                };

                    // The command receives this DetachCommandEventArg as its parameter; the
                    // button's own CommandParameter is not used.
                    command.Execute(detachCommandEventArg);
                }
            }
        }

        #endregion Command
        #region File Info Data Contract

        /// <summary>
        /// Read only by the click handler; it has no change callback, so setting it triggers
        /// nothing by itself.
        /// </summary>
        public static readonly DependencyProperty FileInfoDataContractProperty =
            DependencyProperty.RegisterAttached
                ("FileInfoDataContract", typeof(FileInfo), typeof(DetachImageCommand), new PropertyMetadata(null));

        public static FileInfo GetFileInfoDataContract(DependencyObject obj)
        {
            return (FileInfo)obj.GetValue(FileInfoDataContractProperty);
        }

        public static void SetFileInfoDataContract(DependencyObject obj, FileInfo value)
        {
            obj.SetValue(FileInfoDataContractProperty, value);
        }

        #endregion File Info Data Contract

        #region Image To Detach

        /// <summary>Image To Detach.</summary> 

        public static readonly DependencyProperty ImageToDetachProperty =
            DependencyProperty.RegisterAttached
                ("ImageToDetach", typeof(FileLinkDataContract), typeof(DetachImageCommand), new PropertyMetadata(null));

        public static FileLinkDataContract GetImageToDetach(DependencyObject obj)
        {
            return (FileLinkDataContract)obj.GetValue(ImageToDetachProperty);
        }

        public static void SetImageToDetach(DependencyObject obj, FileLinkDataContract value)
        {
            obj.SetValue(ImageToDetachProperty, value);
        }

        #endregion Image To Detach
    }
}
