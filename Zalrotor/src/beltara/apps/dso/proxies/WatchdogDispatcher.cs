using System.Collections;

namespace beltara.apps.dso.proxies {

	/// <summary>
	/// Singleton that runs every registered watchdog in the order they were added.
	/// </summary>
	public class WatchdogDispatcher {

		private static WatchdogDispatcher fieldDispatcher = null;

		private ArrayList fieldWatchdogs = null;

		/// <summary>
		/// Not public, so callers go through getDispatcher; subclasses can still construct and
		/// install themselves with setDispatcher.
		/// </summary>
		protected internal WatchdogDispatcher() {
			initialize();
		}

		/// <summary>
		/// The Watchdogs property value.
		/// </summary>
		protected internal virtual ArrayList Watchdogs {
			get {
				return fieldWatchdogs;
			}
			set {
				fieldWatchdogs = value;
			}
		}

		/// <summary>
		/// Adds a watchdog unless it is already registered.
		/// </summary>
		public virtual void addWatchdog(Watchdog anObj) {
			// Contains uses Equals, so the same watchdog added twice still runs only once per
			// dispatch.
			if (!Watchdogs.Contains(anObj)) {
				Watchdogs.Add(anObj);
			}
		}

		/// <summary>
		/// Executes every registered watchdog.
		/// </summary>
		public virtual void dispatchWatchdogs() {
			if (Watchdogs.Count == 0) {
				return;
			}

			// Enumerating a synchronized ArrayList is not locked, so a copy is taken under its
			// SyncRoot and the copy is enumerated instead.
			ArrayList list = Watchdogs;
			ArrayList snapshot;
			lock (list.SyncRoot) {
				snapshot = new ArrayList(list);
			}
			IEnumerator it = snapshot.GetEnumerator();
			while (it.MoveNext()) {
				Watchdog aWatchdog = (Watchdog) it.Current;
				aWatchdog.execute();
			}
		}

		/// <summary>
		/// Static accessor method.  Returns the singleton WatchdogDispatcher.
		/// </summary>
		public static WatchdogDispatcher getDispatcher() {
			// Lazy creation without a lock; two first callers on different threads can each build
			// a dispatcher, and the first one's list is then lost.
			if (null == fieldDispatcher) {
				fieldDispatcher = new WatchdogDispatcher();
			}
			return fieldDispatcher;
		}

		/// <summary>
		/// Creates the synchronized watchdog list.
		/// </summary>
		protected internal virtual void initialize() {
			// Capacity 10 is only the starting size; the list grows past it.
			Watchdogs = ArrayList.Synchronized(new ArrayList(10));
		}

		/// <summary>
		/// Removes a watchdog.
		/// </summary>
		public virtual void removeWatchdog(Watchdog anObj) {
			Watchdogs.Remove(anObj);
		}

		/// <summary>
		/// Replaces the singleton, letting a subclass or test install its own dispatcher.
		/// </summary>
		protected internal virtual void setDispatcher(WatchdogDispatcher anObj) {
			fieldDispatcher = anObj;
		}
	}
}
