namespace Jalnovik.IxlaLix.Display;

/// <summary>
/// Extension methods for integer parameters.
/// </summary>
public static class IntExtensions
{
	/// <summary>
	/// Keeps <paramref name="value"/> within <paramref name="min"/> and <paramref name="max"/>:
	/// a smaller value becomes min and a larger one max.
	/// </summary>
	public static int SetRangeValue(this int value, int min, int max) => Math.Clamp(value, min, max);
}
