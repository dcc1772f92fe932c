namespace Pharmacy.Presentation.Module.Prescription.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Pharmacy.Presentation.Module.Prescription.ViewModels;

    /// <summary>
    /// Vue de prescription magistrale.
    /// </summary>
    public partial class PrescriptionCompoundView : UserControl
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="PrescriptionCompoundView" />.
        /// </summary>
        public PrescriptionCompoundView()
        {
            this.InitializeComponent();

            this.IsVisibleChanged += OnIsVisibleChanged;
            this.DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Donne le focus au champ du nom de la préparation lorsque la vue devient visible.
        /// </summary>
        /// <param name="sender">L'objet invoquant l'évènement. </param>
        /// <param name="e">Les données d'évènement.</param>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!this.IsVisible)
            {
                return;
            }

            // Focus is queued at Loaded priority so it runs after the visible content has been
            // laid out. Calling Focus directly here can fail while the text box is not ready to
            // take it.
            this.Dispatcher.BeginInvoke(
                new Action(() => { this.CompoundNameTextBox.Focus(); }),
                System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Donne le focus au boutton de descente lorsque le boutton de montée n'est plus actif.
        /// </summary>
        /// <param name="sender">L'objet invoquant l'évènement.</param>
        /// <param name="e">Les données d'évènement.</param>
        private void ButtonCompoundUpLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // When the up button becomes disabled after moving an ingredient to the top, focus
            // moves to the down button so keyboard users keep a usable button.
            if (!this.ButtonCompoundUp.IsEnabled && this.ButtonCompoundDown.IsEnabled)
            {
                this.ButtonCompoundDown.Focus();
            }
        }

        /// <summary>
        /// Donne le focus au boutton de montée lorsque le boutton de descente n'est plus actif.
        /// </summary>
        /// <param name="sender">L'objet invoquant l'évènement.</param>
        /// <param name="e">Les données d'évènement.</param>
        private void ButtonCompoundDownLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (this.ButtonCompoundUp.IsEnabled && !this.ButtonCompoundDown.IsEnabled)
            {
                this.ButtonCompoundUp.Focus();
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Retire ResizeTabControlOnSelectRecipe de la liste d'évènement du Viewmodel au detachement du UserControl du datacontext
            if (e.OldValue is PrescriptionCompoundGridViewModel prescriptionCompoundGridViewModel)
            {
                // The old view model is unsubscribed when the data context changes. Otherwise it
                // keeps a reference to this view and calls the resize on a screen that no longer
                // shows it.
                prescriptionCompoundGridViewModel.OnResizeTabControlOnSelectRecipe -= this.ResizeTabControlOnSelectRecipe;
            }

            // Ajoute ResizeTabControlOnSelectRecipe dans la liste d'évènement du Viewmodel du UserControl du datacontext
            if (e.NewValue is PrescriptionCompoundGridViewModel newPrescriptionCompoundGridViewModel)
            {
                newPrescriptionCompoundGridViewModel.OnResizeTabControlOnSelectRecipe += this.ResizeTabControlOnSelectRecipe;
            }
        }

        private void CompoundTabControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.RecalculateTabControlHeight(sender as TabControl);
        }

        private void ResizeTabControlOnSelectRecipe()
        {
            // Resize le TabControl de la base a son plus grand
            this.RecalculateTabControlHeight(this.CompoundTabControl);
        }

        // Ajuste la taille du TabControl en fonction du contenu le plus grand
        private void RecalculateTabControlHeight(TabControl tabControl)
        {
            // The Loaded handler casts its sender with as, so a sender that is not a TabControl
            // arrives here as null.
            if (tabControl == null)
            {
                return;
            }

            // on fait une boucle pour calculer la taille de tous les Tabs (dans le sens bacwards)
            for (int i = tabControl.Items.Count - 1; i >= 0; i--)
            {
                tabControl.SetCurrentValue(System.Windows.Controls.Primitives.Selector.SelectedIndexProperty, i);
                tabControl.UpdateLayout();
            }

            // on replace la valeur à 0 afin d'afficher le premier Tab
            tabControl.SetCurrentValue(System.Windows.Controls.Primitives.Selector.SelectedIndexProperty, 0);
        }

        private void QtyPreparedCompound_LostFocus(object sender, RoutedEventArgs e)
        {
            // Va appliquer la regle d'ajustement de la quantité au perdre le lostfocus de la quantité préparé de l'ingrédient
            var model = (sender as Infrastructure.WPF.NumericTextBoxControl.NumericTextBox)?.DataContext as PrescriptionCompoundGridViewItemModel;
            // A null sender or a data context of another type is skipped without error.
            model?.ShowProratedQuantityAdjustment();
        }

        private void QtyPreparedCompound_GotFocus(object sender, RoutedEventArgs e)
        {
            // Va sauvergarder l'ancienne valeur avant de modifier la valeur.  On en a besoin de l'ancienne valeur en cas de nullité de la nouvelle valeur
            var model = (sender as Infrastructure.WPF.NumericTextBoxControl.NumericTextBox)?.DataContext as PrescriptionCompoundGridViewItemModel;
            // The prepared quantity is saved when the field gets focus, before any edit. The
            // prorated adjustment on lost focus needs this old value if the new one is empty.
            model?.BackupQtyPrepared();
        }
    }
}
