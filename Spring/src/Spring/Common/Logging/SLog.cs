/*
 * Provides a static Message method whose empty body discards the given text.
 */
namespace Spring.Common.Logging
{
	public static class SLog
		{
			public static void Message(string text)
			{
			}
		}
}
