/*
 * Hosts the dialog for adding or editing a notebook entry: the parameterless constructor backs a
 * new entry, the other hands an existing TUNoteBook to AddNoteBookVM, and either way the view
 * model becomes the DataContext. The window closes from its close button or when a
 * "CloseAddNoteBook" string arrives on the default messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Main.ExView.ViewModel;
using MELREVIO.Server.Models.User;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELREVIO.Client.Main.ExView.PhoneHelper
{
    /// <summary>
    /// Interaction logic for AddNoteBook.xaml
    /// </summary>
    public partial class AddNoteBook : Window
    {
        private AddNoteBookVM _VM;
        public AddNoteBook()
        {
            InitializeComponent();
            _VM = new AddNoteBookVM();
            this.DataContext = _VM;
            // Registers this window for string messages on the default messenger; only the exact
            // text "CloseAddNoteBook" closes it, and any other string is ignored.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseAddNoteBook")
                {
                    this.Close();
                }
            });
        }
        public AddNoteBook(TUNoteBook uNote)
        {
            InitializeComponent();
            _VM = new AddNoteBookVM(uNote);
            this.DataContext = _VM;
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseAddNoteBook")
                {
                    this.Close();
                }
            });
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }
}
