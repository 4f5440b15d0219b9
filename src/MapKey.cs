/*
 * Holds one string for each game action, naming the key bound to it.
 */
namespace Shooting {
	public class MapKey {
		public string Left;
		public string Right;
		public string Up;
		public string Down;
		public string Slow;
		public string Shoot;
		public string Bomb;

		public MapKey() {
		
		}
	}
}
