using System;
using System.Threading.Tasks;
using static System.Console;

namespace PyrometerCommunication {
	/// <summary>
	/// the SerialQueue allows actions to be invoked one after the other
	/// on a worker thread
	/// use Enqueue with an Action if your task doesn't need to return a result
	/// use Enqueue with a Func if you want your task to return a value
	/// you can use it like JS Promise see example below
	/// Use the SerialQueue with await like this:
	/// var serialQueue = new SerialQueue ();
	/// await serialQueue.Enqueue (() => {
	///     WriteLine ("task 1");
	/// });
	/// await serialQueue.Enqueue (() => {
	///     WriteLine ("task 2");
	/// });
	/// await serialQueue.Enqueue (() => {
	///     WriteLine ("task 3");
	/// });
	/// </summary>
	public class SerialQueue {
		readonly object _locker = new object ();

		/// <summary>Reference to the last Task enqueued</summary>
		WeakReference<Task> _lastTask;

		/// <summary>Enqueue a task which does not need to return a value</summary>
		public Task Enqueue (Action action) {
			return Enqueue<bool> (() => {
				action ();
				return true;
			});
		}
		/// <summary>
		/// Each call chains onto the last enqueued task, so functions run one at a time in enqueue
		/// order; a fault in an earlier task does not stop later ones, since the continuation
		/// ignores its antecedent.
		/// </summary>
		public Task<T> Enqueue<T> (Func<T> function) {
			lock (_locker) {
				Task task = null;
				Task<T> continuationTask = null;
				// If the last task has already been collected or nothing was enqueued yet, the
				// function starts fresh on the thread pool instead of chaining.
				if (_lastTask != null && _lastTask.TryGetTarget (out task))
					continuationTask = task.ContinueWith (_ => function (), TaskContinuationOptions.ExecuteSynchronously);
				else
					continuationTask = Task.Run (() => function ());

				// Only a weak reference is kept, so the queue itself never holds a finished task
				// alive.
				_lastTask = new WeakReference<Task> (continuationTask);
				return continuationTask;
			}
		}

		public Task Enqueue (Func<Task> asyncAction) {
			lock (_locker) {
				Task lastTask;
				Task resultTask;
				if (_lastTask != null && _lastTask.TryGetTarget (out lastTask)) {
					// Unwrap makes the returned task complete when the inner async work finishes,
					// not when it merely starts, so the next item waits for the whole awaited
					// body.
					resultTask = lastTask.ContinueWith (_ => asyncAction (), TaskContinuationOptions.ExecuteSynchronously).Unwrap ();
				} else {
					resultTask = Task.Run (asyncAction);
				}
				_lastTask = new WeakReference<Task> (resultTask);
				return resultTask;
			}
		}

		/// <summary>
		/// Same chaining as the async Action overload, but the unwrapped task carries the
		/// function's result.
		/// </summary>
		public Task<T> Enqueue<T> (Func<Task<T>> asyncFunction) {
			lock (_locker) {
				Task task = null;
				Task<T> continuationTask = null;

				if (_lastTask != null && _lastTask.TryGetTarget (out task))
					continuationTask = task.ContinueWith (_ => asyncFunction (), TaskContinuationOptions.ExecuteSynchronously).Unwrap ();
				else
					continuationTask = Task.Run (asyncFunction);

				_lastTask = new WeakReference<Task> (continuationTask);
				return continuationTask;
			}
		}
	}
}
