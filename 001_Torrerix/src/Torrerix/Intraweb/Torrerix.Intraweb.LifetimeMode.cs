namespace Torrerix.Intraweb
{
	public enum LifetimeMode : byte
	{
		Default = 0
	}
}
