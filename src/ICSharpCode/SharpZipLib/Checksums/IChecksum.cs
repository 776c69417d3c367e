/*
 * Contract for a running checksum: reset it, feed it bytes or buffer slices, then read the
 * accumulated value.
 */
namespace ICSharpCode.SharpZipLib.Checksums
{
	public interface IChecksum
	{
		long  Value { get; }
		
		void  Reset();
		
		void  Update(int value);
		
		void  Update(byte[] buffer);
		
		void  Update(byte[] buffer, int offset, int count);
	}
}
