/*
 * Records the keys typed during a short, timed session keyed by a Guid, keeping a text buffer and
 * a cursor so that backspace, delete, home, end and the arrows move or change it like a text box.
 * StartBuffering opens a session and starts a one-second timer; OnKeyDown inserts text, OnKeyPress
 * handles the edit keys, and GetBuffer returns the text to a caller holding the same Guid. The
 * timer thread and the key calls share every field under one lock. The session ends when the tick
 * count reaches its limit, on tab, or two ticks after StopBuffering. An app setting can turn all
 * of it off.
 */
using System;
using System.Configuration;
using System.Timers;
using System.Threading;

namespace Pharmacy.Presentation.Helpers
{
    public class KeysBuffer: IDisposable
    {
        /// <summary>
        /// Ticks allowed per session; the timer stops at SessionSecondsLimit - 1, so a session
        /// lasts about six one-second ticks.
        /// </summary>
        const Int32 SessionSecondsLimit = 7;

        private String _buffer;
        /// <summary>
        /// Guards every field below, since the timer's Elapsed handler runs on a thread-pool thread
        /// while key calls come from the caller's thread.
        /// </summary>
        private Object _bufferLock = new Object();
        private System.Timers.Timer _timer;
        /// <summary>
        /// Guid.Empty means no session; SessionStarted and GetBuffer test against it.
        /// </summary>
        private Guid _sessionId = Guid.Empty;
        /// <summary>
        /// One-second ticks counted since StartBuffering.
        /// </summary>
        private Int32 _timerCount;
        private Int32 _cursorPosition;
        private Boolean _enableCreateRxWorkflowKeysBuffering = true;

        public KeysBuffer()
        {
            _timer = new System.Timers.Timer(1000);
            _timer.Elapsed += OnTimerElapsed;

            // Buffering stays on when the setting is absent; Boolean.TryParse writes false on a
            // value it cannot parse, so an unparsable setting turns buffering off.
            if(ConfigurationManager.AppSettings["EnableCreateRxWorkflowKeysBuffering"]!=null)
                Boolean.TryParse(ConfigurationManager.AppSettings["EnableCreateRxWorkflowKeysBuffering"], out _enableCreateRxWorkflowKeysBuffering);
        }

        private void OnTimerElapsed(Object sender, ElapsedEventArgs e)
        {
            lock(_bufferLock)
            {
                _timerCount++;
                // With a limit of 7 the sixth tick ends the session: counts 1 to 5 pass and 6
                // calls Stop. The lock is re-entrant, so Stop can take it again on this thread.
                if(_timerCount >= SessionSecondsLimit - 1)
                    Stop();
            }
        }

        /// <summary>
        /// Ends the session: clearing the id makes SessionStarted false, so later keys are dropped
        /// and GetBuffer returns null.
        /// </summary>
        private void Stop()
        {
            lock(_bufferLock)
            {
                _buffer = null;
                _sessionId = Guid.Empty;
                _timer.Stop();
            }
        }

        public void OnKeyDown(String key)
        {
            if(!_enableCreateRxWorkflowKeysBuffering)
                return;

            lock(_bufferLock)
            {
                if(!SessionStarted)
                    return;

                // A null buffer starts fresh with the cursor at 0.
                if(_buffer == null)
                {
                    _cursorPosition = 0;
                    _buffer = String.Empty;
                }

                _buffer = _buffer.Insert(_cursorPosition, key);
                // Inserts at the cursor, then moves the cursor by the key
                // length, e.g. cursor 2 plus "ab" gives 4.
                _cursorPosition += key.Length;
            }
        }

        public void OnKeyPress(UInt32 keyCode)
        {
            if(!_enableCreateRxWorkflowKeysBuffering)
                return;

            lock(_bufferLock)
            {
                if(!SessionStarted)
                    return;

                switch(keyCode)
                {
                    case 0x08: // VK_BACK
                        // Removes the character left of the cursor, e.g. "abc" with cursor 3
                        // becomes "ab" with cursor 2; at cursor 0 nothing changes.
                        if(!String.IsNullOrEmpty(_buffer) && _buffer.Length > 0 && _cursorPosition > 0)
                        {
                            _cursorPosition--;
                            _buffer = _buffer.Remove(_cursorPosition, 1);
                        }
                        break;
                    case 0x09: // VK_TAB
                        // Tab ends the session at once.
                        Stop();
                        break;
                    case 0x20: // VK_SPACE
                        // Space is inserted at the cursor, which then moves past it.
                        _buffer = _buffer.Insert(_cursorPosition, " ");
                        _cursorPosition++;
                        break;
                    case 0x23: // VK_END
                        _cursorPosition = String.IsNullOrEmpty(_buffer) ? 0 : _buffer.Length;
                        break;
                    case 0x24: // VK_HOME
                        _cursorPosition = 0;
                        break;
                    case 0x25: // VK_LEFT
                        if(_cursorPosition > 0)
                            _cursorPosition--;
                        break;
                    case 0x27: // VK_RIGHT
                        if(!String.IsNullOrEmpty(_buffer) && _cursorPosition < _buffer.Length)
                            _cursorPosition++;
                        break;
                    case 0x2E: // VK_DELETE
                        // Delete removes the character at the cursor and leaves the cursor where
                        // it is; key codes not listed in this switch are ignored.
                        if(!String.IsNullOrEmpty(_buffer) && _cursorPosition < _buffer.Length)
                            _buffer = _buffer.Remove(_cursorPosition, 1);
                        break;
                }
            }
        }

        public Boolean SessionStarted
        {
            get
            {
                if(!_enableCreateRxWorkflowKeysBuffering)
                    return false;

                lock(_bufferLock)
                {
                    return _sessionId != Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Starts or restarts a session, replacing any current one and resetting buffer, cursor and
        /// tick count; passing Guid.Empty leaves SessionStarted false.
        /// </summary>
        public void StartBuffering(Guid sessionId)
        {
            if(!_enableCreateRxWorkflowKeysBuffering)
                return;

            lock(_bufferLock)
            {
                _cursorPosition = 0;
                _timerCount = 0;
                _sessionId = sessionId;
                _buffer = String.Empty;
                _timer.Start();
            }
        }

        public void StopBuffering(Guid sessionId)
        {
            if(!_enableCreateRxWorkflowKeysBuffering)
                return;

            lock(_bufferLock)
            {
                if(sessionId == _sessionId && sessionId != Guid.Empty)
                {
                    // Rather than stopping now, moves the count to 4 so the timer ends the session
                    // two ticks later (5, then 6); a Guid that is not the current one does
                    // nothing.
                    _timerCount = SessionSecondsLimit - 3;
                }
            }
        }

        /// <summary>
        /// Returns the text and cursor only to the current, non-empty session id; otherwise the
        /// caller gets null with a cursor of -1.
        /// </summary>
        public String GetBuffer(Guid sessionId, out Int32 cursorPosition)
        {
            cursorPosition = -1;

            if(!_enableCreateRxWorkflowKeysBuffering)
                return null;

            lock(_bufferLock)
            {
                if(sessionId == _sessionId && sessionId != Guid.Empty)
                {
                    cursorPosition = _cursorPosition;
                    return _buffer;
                }
                return null;
            }
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
