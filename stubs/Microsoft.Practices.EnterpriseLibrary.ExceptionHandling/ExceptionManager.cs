// Stand-in for Enterprise Library 5 Exception Handling (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling),
// written from the callers in this project: named policies that map exception types to handlers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>
    /// For one exception type (and the types derived from it): the handlers to run in order and
    /// what to do after them.
    /// </summary>
    public class ExceptionPolicyEntry
    {
        private readonly IExceptionHandler[] _handlers;

        public ExceptionPolicyEntry(Type exceptionType, PostHandlingAction postHandlingAction, IEnumerable<IExceptionHandler> handlers)
        {
            if (exceptionType == null)
            {
                throw new ArgumentNullException("exceptionType");
            }

            ExceptionType = exceptionType;
            PostHandlingAction = postHandlingAction;
            _handlers = (handlers ?? Enumerable.Empty<IExceptionHandler>()).ToArray();
        }

        public Type ExceptionType { get; private set; }

        public PostHandlingAction PostHandlingAction { get; private set; }

        /// <summary>
        /// Runs the handlers in order; returns whether the caller should rethrow, and the exception
        /// to throw when the entry says to throw the new one.
        /// </summary>
        public bool Handle(Exception exception, out Exception exceptionToThrow)
        {
            var handlingInstanceId = Guid.NewGuid();
            var current = exception;
            foreach (var handler in _handlers)
            {
                try
                {
                    current = handler.HandleException(current, handlingInstanceId);
                }
                catch (Exception handlerException)
                {
                    throw new ExceptionHandlingException(
                        string.Format("The exception handler {0} failed while handling an exception.", handler.GetType().FullName), handlerException);
                }
            }

            switch (PostHandlingAction)
            {
                case PostHandlingAction.ThrowNewException:
                    exceptionToThrow = current;
                    return true;
                case PostHandlingAction.NotifyRethrow:
                    exceptionToThrow = null;
                    return true;
                default:
                    exceptionToThrow = null;
                    return false;
            }
        }
    }

    /// <summary>A named policy: its entries, one per exception type.</summary>
    public class ExceptionPolicyDefinition
    {
        private readonly Dictionary<Type, ExceptionPolicyEntry> _entries;

        public ExceptionPolicyDefinition(string policyName, IEnumerable<ExceptionPolicyEntry> entries)
        {
            if (string.IsNullOrEmpty(policyName))
            {
                throw new ArgumentException("The policy name cannot be empty.", "policyName");
            }

            PolicyName = policyName;
            _entries = (entries ?? Enumerable.Empty<ExceptionPolicyEntry>()).ToDictionary(e => e.ExceptionType);
        }

        public string PolicyName { get; private set; }

        /// <summary>The entry of the exception's own type, else of its nearest base type, else null.</summary>
        public ExceptionPolicyEntry GetPolicyEntry(Exception exception)
        {
            for (var type = exception.GetType(); type != null; type = type.BaseType)
            {
                ExceptionPolicyEntry entry;
                if (_entries.TryGetValue(type, out entry))
                {
                    return entry;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Handles exceptions by policy name.
    /// </summary>
    public class ExceptionManager
    {
        private readonly Dictionary<string, ExceptionPolicyDefinition> _policies;

        public ExceptionManager(IEnumerable<ExceptionPolicyDefinition> policies)
        {
            _policies = (policies ?? Enumerable.Empty<ExceptionPolicyDefinition>()).ToDictionary(p => p.PolicyName);
        }

        /// <summary>
        /// Handles <paramref name="exceptionToHandle"/>; returns whether the caller should rethrow
        /// it. An entry that throws the new exception throws it from here.
        /// </summary>
        public bool HandleException(Exception exceptionToHandle, string policyName)
        {
            Exception exceptionToThrow;
            var rethrow = HandleException(exceptionToHandle, policyName, out exceptionToThrow);
            if (exceptionToThrow != null)
            {
                throw exceptionToThrow;
            }

            return rethrow;
        }

        /// <summary>
        /// Handles <paramref name="exceptionToHandle"/>; returns whether the caller should rethrow,
        /// giving in <paramref name="exceptionToThrow"/> the new exception to throw, if any. An
        /// exception of a type that the policy does not name is to be rethrown.
        /// </summary>
        public bool HandleException(Exception exceptionToHandle, string policyName, out Exception exceptionToThrow)
        {
            if (exceptionToHandle == null)
            {
                throw new ArgumentNullException("exceptionToHandle");
            }

            ExceptionPolicyDefinition policy;
            if (policyName == null || !_policies.TryGetValue(policyName, out policy))
            {
                throw new ExceptionHandlingException(string.Format("The exception policy \"{0}\" is not configured.", policyName));
            }

            var entry = policy.GetPolicyEntry(exceptionToHandle);
            if (entry == null)
            {
                exceptionToThrow = null;
                return true;
            }

            return entry.Handle(exceptionToHandle, out exceptionToThrow);
        }
    }

    /// <summary>
    /// Handles exceptions through the application's exception manager: the one set with
    /// <see cref="SetExceptionManager"/>, else the one that the application configuration file's
    /// "exceptionHandling" section describes.
    /// </summary>
    public static class ExceptionPolicy
    {
        private static readonly object SyncRoot = new object();
        private static ExceptionManager _exceptionManager;

        public static void SetExceptionManager(ExceptionManager exceptionManager)
        {
            lock (SyncRoot)
            {
                _exceptionManager = exceptionManager;
            }
        }

        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            return GetExceptionManager().HandleException(exceptionToHandle, policyName);
        }

        private static ExceptionManager GetExceptionManager()
        {
            lock (SyncRoot)
            {
                return _exceptionManager ?? (_exceptionManager = Configuration.ExceptionHandlingSettings.CreateExceptionManager());
            }
        }
    }
}
