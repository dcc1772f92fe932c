/*
 * Builds view models and other services from the service locator, turning any resolution failure
 * into a null result plus an error report. Every public entry point goes through
 * TryCreateInternal, which resolves through the Unity container when resolver overrides are
 * supplied and through the locator otherwise. On failure, ManageException shows an error box
 * unless told not to, then logs the exception. If logging itself fails, the exception message is
 * shown instead, and callers must check for null.
 */
using System;
using System.Windows.Forms;
using CommonServiceLocator;
using Unity;
using Unity.Resolution;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService;

namespace Pharmacy.Presentation.Helpers
{
    public static class ViewModelCreator
    {                
        private static T TryCreateInternal<T>(bool skipMessageBox, params ResolverOverride[] overrides) 
            where T : class
        {
            try
            {
                // Passing null for the params array, as the parameterless overloads do, takes the
                // plain locator path; a call to the params overload with no overrides passes an
                // empty array, which still goes to the container.
                if (overrides != null)
                {
                    return ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<T>(overrides);
                }
                else
                {
                    return ServiceLocator.Current.GetInstance<T>();
                }
            }
            catch (Exception ex)
            {
                ManageException(ex, typeof(T).Name, skipMessageBox);
            }

            return null;
        }

        private static void ManageException(Exception ex, string viewName, bool skipMessageBox)
        {
            if (!skipMessageBox)
            {
                MessageBox.Show(string.Format("Oups, an error occurred while creating the window {0}.{1}This window will not work properly.", viewName, Environment.NewLine),
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

            try
            {
                // The logger is resolved inside its own try so that a failing container or logger
                // cannot throw out of the error handler.
                ServiceLocator.Current.GetInstance<Infrastructure.DataContract.Interface.IApplicationLogger>().LogError(ex, ErrorCode.CreateViewModelError);
            }
            catch
            {
                MessageBox.Show(ex.Message,
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        public static T TryCreate<T>()
            where T : ViewModelService.ViewModel
        {
            return TryCreateInternal<T>(false, null);
        }

        public static T TryCreate<T>(params ResolverOverride[] overrides)
            where T : ViewModelService.ViewModel
        {
            return TryCreateInternal<T>(false, overrides);
        }

        public static T TryCreateByInterface<T>()
            where T : class
        {
            return TryCreateInternal<T>(false, null);
        }

        /// <summary>
        /// Resolves the view model factory first, then asks it for the view model. A null factory
        /// or a factory exception both return null, and a factory exception gets the same error box
        /// and logging.
        /// </summary>
        public static T TryCreateWithModelFactory<T>()
           where T : ViewModelService.ViewModel
        {
            var modelFactory = TryCreateInternal<IViewModelFactoryService>(false, null);
            if (modelFactory != null)
            {
                try
                {
                    return modelFactory.GetViewModelFactory<T>(null);
                }
                catch (Exception ex)
                {
                    ManageException(ex, typeof(T).Name, false);
                }
            }
            return null;
        }
    }
}
