/*
 * Creates and hands out a single shared MainViewModel. Each locator instance replaces the static
 * TaskFactory and creates the model only if none exists. After ClearMain, the next read of Main or
 * MainStatic builds a new model with the current factory.
 */
using System.Threading.Tasks;


namespace Pharmacy.Setup.Client.Config.ViewModel
{
    public class ViewModelLocator
    {
        private static TaskFactory _appTaskFactory;
        private static MainViewModel _main;

        public ViewModelLocator()
        {
            _appTaskFactory = new TaskFactory();

            CreateMain();
        }

        public static MainViewModel MainStatic
        {
            get
            {
                if (null == _main)
                {
                    CreateMain();
                }

                return _main;
            }
        }

        public MainViewModel Main
        {
            get
            {
                return MainStatic;
            }
        }

        public static void ClearMain()
        {
            // Cleanup runs before the reference is dropped, and the next MainStatic read then
            // creates a fresh model.
            _main.Cleanup();
            _main = null;
        }

        public static void CreateMain()
        {
            if (null == _main)
            {
                _main = new MainViewModel(_appTaskFactory);
            }
        }

        public static void Cleanup()
        {
            ClearMain();
        }
    }
}
