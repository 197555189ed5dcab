// Replaces a class of the pathfinding library: a GUID, handing on to System.Guid.
namespace Pathfinding.Util {
	public struct Guid {
		System.Guid value;

		public static Guid NewGuid() { return new Guid { value = System.Guid.NewGuid() }; }

		public override string ToString() { return value.ToString(); }
	}
}
