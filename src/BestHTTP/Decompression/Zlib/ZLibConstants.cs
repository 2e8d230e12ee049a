/*
 * Declares zlib limits, status codes and option enums: window size, working buffer sizes, stream
 * flavors, block states, compression levels, modes, strategies and flush types.
 */
namespace BestHTTP.Decompression.Zlib
{
  public static class ZlibConstants
  {
    public const int WindowBitsMax = 15; // 32K LZ77 window
    public const int WindowBitsDefault = 15;

    /// <summary>
    /// Status codes are zero or positive for progress or stream end, and negative for errors.
    /// </summary>
    public const int Z_OK = 0;
    public const int Z_STREAM_END = 1;
    public const int Z_NEED_DICT = 2;
    public const int Z_STREAM_ERROR = -2;
    public const int Z_DATA_ERROR = -3;
    public const int Z_BUF_ERROR = -5;

    /// <summary>
    /// The default working buffer is 16384 bytes and the minimum is 1024.
    /// </summary>
    public const int WorkingBufferSizeDefault = 16384;
    public const int WorkingBufferSizeMin = 1024;
  }

    /// <summary>
    /// Flavor values start at 1950, so a zero value matches no flavor.
    /// </summary>
    internal enum ZlibStreamFlavor { ZLIB = 1950, DEFLATE = 1951, GZIP = 1952 }

    internal enum BlockState
    {
        NeedMore = 0,
        BlockDone,
        FinishStarted,
        FinishDone
    }

    internal enum DeflateFlavor
    {
        Store,
        Fast,
        Slow
    }

    /// <summary>
    /// Some names share a value: None and Level0 are 0, Default and Level6 are 6, and
    /// BestCompression and Level9 are 9.
    /// </summary>
    public enum CompressionLevel
    {
        None = 0,
        Level0 = 0,
        BestSpeed = 1,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Default = 6,
        Level6 = 6,
        Level7 = 7,
        Level8 = 8,
        BestCompression = 9,
        Level9 = 9,
    }

    public enum CompressionMode
    {
        Compress = 0,
        Decompress = 1,
    }

    public enum CompressionStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }

    public enum FlushType
    {
        None,
        Partial,
        Sync,
        Full,
        Finish
    }
}
