/*
 * Scopes read-only intent: construction sets the thread's ApplicationReadOnlyMode from settings,
 * and Dispose sets it to Off.
 */
using System;

namespace Infrastructure.Server.Context
{
    public class ReadOnlyApplicationIntentContext : IDisposable
    {
        #region Constructors

        public ReadOnlyApplicationIntentContext()
        {
            GlobalContext.SetApplicationIntentAsReadOnly();
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            GlobalContext.ClearApplicationReadOnlyMode();
        }

        #endregion
    }
}
