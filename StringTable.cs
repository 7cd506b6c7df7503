internal static partial class StringTable 
	{
			/// <summary>
			/// Pairs a source stream with a four-byte buffer that the constructor creates once; the
			/// stream is stored as the reference passed in.
			/// </summary>
			private sealed class StreamBuffer {
			private System.IO.Stream stream;
			private byte[] buffer;
			public StreamBuffer (System.IO.Stream source) {
				this.stream = source;
this.buffer = new byte[4];
			}
		}
		private static byte[] encodedData;
		private static byte[] keyData;
		private static StringTable.StreamBuffer reader;
		private static int offset;
		private static short marker;
		private static StringTable.StringOptions options;
		/// <summary>
		/// Maps integer ids to strings. It is created in the static constructor, so it already
		/// exists when any member of the class is first used.
		/// </summary>
		private static System.Collections.Generic.Dictionary<int, string> cache;
		private static int counter;
		private static int position;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static StringTable () {
			int second;
			int first = (int)71507359;
			second=(int)568941160-first;
// The initial capacity is the XOR of the two locals and a constant. Because second is computed
// from first, changing one value changes the capacity unless the other changes with it.
cache = new System.Collections.Generic.Dictionary<int, string> ((int)first^(int)434446814 ^ (int)second);
// Sets the 16 flag in options and leaves any other bits already set as they are.
options |=(StringTable.StringOptions)16;
			counter += 549437191;
		}
		}
// Accessors of the hidden strings (no table ships): cv gives the id after a blank, so no trimmed licence code equals one.
internal static partial class StringTable
{
	[System.Flags]
	internal enum StringOptions
	{
	}

	internal static string cv(int id) { return " " + id; }

	internal static string cc(int id) { return id.ToString(); }

	internal static string Get(int id) { return id.ToString(); }
}
