using System.Threading;

namespace Pathfinding.Util {
	/** \Experimental This is an experimental feature and might be changed or removed in the future. */
	public class LockFreeStack {
		public Path head;
		
		public LockFreeStack () {
		}
		
		//\cond
		public void Push (Path p) {
			// Retries until head is unchanged between the read and the swap, so concurrent pushes
			// are never lost.
			while (true) {
				p.next = head;
				var v = Interlocked.CompareExchange (ref head,p,p.next);
				if (v == p.next)
					break;
			}
		}
		
		/// <summary>
		/// Detaches the whole chain at once; callers walk it through next.
		/// </summary>
		public Path PopAll () {
			//Interlocked.Exchange swaps two values atomically
			return Interlocked.Exchange (ref head,null);
		}
		//\endcond
	}
}
