/*
 * Wraps a delegate together with the security context captured when it is built, so a queue can
 * run it later either as a plain delegate through GetAction or as a Task through GetTask. The base
 * class holds a parameterless Action. The generic subclasses hold an Action<TParam>, a
 * Func<TParam, TResult> or a two-argument Func, and record ParamType and ResultType for the queue.
 * Params are set through properties after construction and read only when the delegate or task
 * actually runs. RunOnUI makes GetAction return the bare delegate, without the TaskManager context
 * wrapper.
 */
using System;
using System.Threading;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Controller.Params;
using Infrastructure.Common;
using Infrastructure.Common.Interfaces;
using System.Threading.Tasks;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Task with the type of its param and result
    /// That is used as a parameter in the queueableController
    /// </summary>
    public class QueueableAction
    {
        #region Constructors

        /// <summary>
        /// Used by the subclasses, which keep their own delegate and leave the base _action unset.
        /// </summary>
        protected QueueableAction(ISecurityContextInstance securityContextInstance)
        {
            SecurityContextInstance = securityContextInstance;
        }

        public QueueableAction(Action action, ISecurityContextInstance securityContextInstance) 
            : this(securityContextInstance)
        {
            _action = action;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A RunOnUI action is returned as is. Otherwise each call of the returned delegate goes
        /// through TaskManager.ActionWithContext with the stored context, and the token that call
        /// hands out is passed straight into the delegate it returns.
        /// </summary>
        public virtual void GetAction(out Action action)
        {
            action = _action;
            if (this.RunOnUI)
            {
                return;
            }
            action = () =>
              {
                  object taskToken;
                  TaskManager.ActionWithContext<object>(
                      taskParam =>
                        {
                            _action();
                        }, null, this.SecurityContextInstance, out taskToken)(taskToken);
              };
        }

        /// <summary>
        /// Builds the task from the stored action and context whether or not RunOnUI is set; the
        /// cancellation token is optional.
        /// </summary>
        public virtual Task GetTask(CancellationToken? cancellationToken = null)
        {
            return TaskManager.CreateTask(_action, this.SecurityContextInstance, cancellationToken);
        } 

        #endregion

        #region Public Properties

        public ISecurityContextInstance SecurityContextInstance { get; private set; }

        /// <summary>
        /// When true, GetAction returns the bare delegate, and the Param/result subclass builds its
        /// task without a security context.
        /// </summary>
        public bool RunOnUI { get; set; }

        /// <summary>
        /// Left null by the base class; only the subclasses with a result set it.
        /// </summary>
        public Type ResultType { get; set; }

        public Type ParamType { get; set; }

        #endregion

        #region Private Fields

        private readonly Action _action;



        #endregion
    }

    public class QueueableAction<TParam>
        : QueueableAction
    {
        #region Constructors

        public QueueableAction(Action<TParam> action, ISecurityContextInstance securityContextInstance)
            : base(securityContextInstance)
        {
            // No ResultType is set because an Action returns nothing.
            this.ParamType = typeof(TParam);
            _action = action;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This is an overload, not an override: a caller gets this delegate only by asking for an
        /// Action&lt;TParam&gt;; asking for a plain Action still reaches the base method.
        /// </summary>
        public void GetAction(out Action<TParam> action)
        {
            action = _action;
            if (this.RunOnUI)
            {
                return;
            }
            action = (parameter) =>
            {
                object taskToken;
                TaskManager.ActionWithContext<TParam>(_action, parameter, this.SecurityContextInstance, out taskToken)(taskToken);
            };
        }
        #endregion

        #region Private Fields
        private readonly Action<TParam> _action;

        #endregion
    }

    public class QueueableAction<TParam, TResult>
        : QueueableAction
    {
        #region Constructors

        public QueueableAction(Func<TParam, TResult> function, ISecurityContextInstance securityContextInstance)
            : base(securityContextInstance)
        {
            ResultType = typeof(TResult);
            ParamType = typeof(TParam);
            _function = function;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Param is read here, so it must be set before GetTask is called. A RunOnUI action gets a
        /// task with no security context; any other action carries the stored context.
        /// </summary>
        public override Task GetTask(CancellationToken? cancellationToken = null)
        {
            if (!this.RunOnUI)
            {
                return TaskManager.CreateTask(_function, this.Param, this.SecurityContextInstance, cancellationToken);
            }
            return TaskManager.CreateTaskWithoutContext<TResult, TParam>(_function, this.Param, null);
        }

        /// <summary>
        /// Same wrapping rule as the base GetAction, but the wrapped function passes its argument
        /// through and returns the result from FuncWithContext.
        /// </summary>
        public void GetAction(out Func<TParam, TResult> function)
        {
            function = _function;
            if (this.RunOnUI)
            {
                return;
            }
            function = (parameter) =>
                {
                    object taskToken;
                    return TaskManager.FuncWithContext<TResult, TParam>(_function, parameter, this.SecurityContextInstance, out taskToken)(taskToken);
                };

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Set after construction, usually through an object initializer.
        /// </summary>
        public TParam Param { get; set; }

        #endregion

        #region Private Fields

        private readonly Func<TParam, TResult> _function;

        #endregion
    }

    public class QueueableAction<TFirstParam, TSecondParam, TResult>
        : QueueableAction
    {
        #region Constructors

        public QueueableAction(Func<TFirstParam, TSecondParam, TResult> function, ISecurityContextInstance securityContextInstance)
            : base(securityContextInstance)
        {
            ResultType = typeof(TResult);
            // ParamType records only the first parameter's type.
            ParamType = typeof(TFirstParam);
            _function = function;
        }

        #endregion

        #region Public Methods

        public override Task GetTask(CancellationToken? cancellationToken = null)
        {
            // The lambda reads FirstParam and SecondParam when the task runs, not when GetTask is
            // called, and RunOnUI is not consulted here.
            return TaskManager.CreateTask(
                (object param) =>
                {
                    return _function(this.FirstParam, this.SecondParam);
                }, null, this.SecurityContextInstance, cancellationToken);
        }

        #endregion

        #region Public Properties

        public TFirstParam FirstParam { get; set; }

        public TSecondParam SecondParam { get; set; }
        #endregion

        #region Private Fields

        private readonly Func<TFirstParam, TSecondParam, TResult> _function;

        #endregion
    }
}
