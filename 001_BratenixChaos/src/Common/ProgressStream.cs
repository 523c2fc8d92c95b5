/*
 * Wraps a stream so callers can follow progress through OnProgressChanged, raised after each Read
 * or Write. ProgressStream forwards every call to the inner stream and copies its position back
 * after each move, while reporting a length it keeps itself. ProgressChunkStream exposes a
 * read-only window of up to chunksize bytes starting where the inner stream stands. A caller reads
 * that window, then calls Next to open the following window at the inner stream's current
 * position. Both share and move the inner stream's position, which is what ties one chunk to the
 * next.
 */
using System;
using System.IO;

namespace Bratenix.Chaos.Common
{
    /// <summary>
    /// ProgressChangedEventArgs Class 
    /// </summary>
    public sealed class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stream position
        /// </summary>
        public long Position { get; private set; }
        /// <summary>
        /// Stream length
        /// </summary>
        public long Length { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="position"></param>
        /// <param name="length"></param>
        public ProgressChangedEventArgs(long position, long length)
        {
            Position = position;
            Length = length;
        }
    }

    // A stream implementing OnProgressChanged event
    public class ProgressStream : Stream
    {
        /// <summary>
        /// Handlers run on the calling thread before Read or Write returns, receiving the position
        /// after the call and the cached length.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> OnProgressChanged;

        private readonly Stream _innerStream;
        private long _position;
        /// <summary>
        /// Only the constructor and SetLength assign this; Write leaves it alone, so the reported
        /// Length stays at the last of those values.
        /// </summary>
        private long _length;

        public ProgressStream(Stream innerstream)
        {
            _innerStream = innerstream;
            // Length is read once here, so the inner stream must already report a length when it
            // is wrapped.
            _length = _innerStream.Length;
        }

        public override void Flush()
        {
            _innerStream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            long retVal = _innerStream.Seek(offset, origin);
            // The position is read back from the inner stream rather than computed from offset, so
            // it matches wherever the inner stream actually ended up.
            _position = _innerStream.Position;
            return retVal;
        }


        public override void SetLength(long value)
        {
            _innerStream.SetLength(value);
            _length = value;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int retVal = _innerStream.Read(buffer, offset, count);
            _position = _innerStream.Position;
            // This fires even when Read returns 0 at the end of the stream, so the last report
            // shows the final position.
            if (OnProgressChanged != null)
                OnProgressChanged(this, new ProgressChangedEventArgs(_position, _length));
            return retVal;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _innerStream.Write(buffer, offset, count);
            _position = _innerStream.Position;
            if (OnProgressChanged != null)
                OnProgressChanged(this, new ProgressChangedEventArgs(_position, _length));
        }

        public override bool CanRead
        {
            get { return _innerStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return _innerStream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return _innerStream.CanWrite; }
        }

        public override long Length
        {
            get { return _length; }
        }

        public override long Position
        {
            get
            {
                return _position;
            }
            set
            {
                // The inner stream is moved first, so if that throws, _position keeps its old
                // value.
                _innerStream.Position = value;
                _position = value;
            }
        }
    }


    /// <summary>
    /// A stream represting a chunk of an original stream
    /// </summary>
    public class ProgressChunkStream : Stream
    {
        public event EventHandler<ProgressChangedEventArgs> OnProgressChanged;

        private readonly Stream _innerStream;

        /// <summary>
        /// Offset inside the current chunk, not in the inner stream.
        /// </summary>
        private int _position;

        /// <summary>
        /// Absolute inner-stream offset where the current chunk begins; every chunk-relative value
        /// is added to it.
        /// </summary>
        private long _chunkStartPosition;

        private readonly int _chunkSize;

        private long _chunk;

        public ProgressChunkStream(Stream innerstream, int chunksize)
        {
            _innerStream = innerstream;
            // The first chunk starts at the inner stream's current position, not at zero.
            _chunkStartPosition = _innerStream.Position;
            _chunkSize = chunksize;
            _chunk = 0;
        }

        public ProgressChunkStream(Stream innerstream, int chunksize, long startingposition)
        {
            _innerStream = innerstream;
            // The inner stream is moved to the absolute startingposition first, and the chunk
            // begins there.
            _innerStream.Seek(startingposition, SeekOrigin.Begin);
            _chunkStartPosition = _innerStream.Position;
            _chunkSize = chunksize;
            _chunk = 0;
        }

        /// <summary>
        /// Jump to next chunk
        /// </summary>
        /// <returns></returns>
        public long Next()
        {
            _position = 0;
            // The next start is wherever the inner stream stands, not the old start plus the chunk
            // size; with chunk 100 at 0 and only 40 bytes read, the next chunk starts at 40.
            _chunkStartPosition = _innerStream.Position;
            // Pre-increment, so the first call returns 1 and ChunkIndex reads 0 before any call.
            return ++_chunk;
        }

        public long ChunkIndex { get { return _chunk; } }

        public long TotalLength { get { return _innerStream.Length; } }
        
        public long TotalPosition { get { return _innerStream.Position; } }
        
        public override void Flush()
        {
            _innerStream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            long chunkoffset = 0;
            switch (origin)
            {
                case SeekOrigin.Begin:
                    // These offsets are relative to where the chunk starts in the inner stream,
                    // e.g. a chunk starting at 2000 with offset 10 seeks to 2010.
                    chunkoffset = _chunkStartPosition + offset;
                    break;
                case SeekOrigin.Current:
                    // With a chunk starting at 2000, position 30 and offset 5, this seeks to 2035.
                    chunkoffset = _chunkStartPosition + _position + offset;
                    break;
                case SeekOrigin.End:
                    // End means the full chunk size even for a shorter last chunk; chunk 100 at
                    // 2000 with offset -10 gives 2090.
                    chunkoffset = _chunkStartPosition + _chunkSize + offset;
                    break;
            }
            long retVal = _innerStream.Seek(chunkoffset, SeekOrigin.Begin);
            // The result is not clamped to the chunk, so it can fall outside 0 to the chunk size.
            _position = (int)(chunkoffset - _chunkStartPosition);
            return retVal;
        }

        public override void SetLength(long value)
        {
            // Only the inner stream changes; Length below is recomputed from it.
            _innerStream.SetLength(value);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // At most the room left in the chunk is read, e.g. chunk 100, position 40 allows at
            // most 60 bytes.
            int charsToHit = _chunkSize - _position;
            int charsToRead = charsToHit < count ? charsToHit : count;
            int retVal = _innerStream.Read(buffer, offset, charsToRead);
            // Advances by the bytes actually read, which can be fewer than asked; 0 means the
            // chunk or the inner stream is used up.
            _position += retVal;

            if (OnProgressChanged != null)
                OnProgressChanged(this, new ProgressChangedEventArgs(_innerStream.Position, _innerStream.Length));

            return retVal;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new Exception("ProgressChunkStream supports reading only. Writing to the stream is not allowed.");
        }

        public override bool CanRead
        {
            get { return _innerStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return _innerStream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override long Length
        {
            get
            {
                // Length is what remains from the chunk start, capped at the chunk size, so it
                // stays the same as the chunk is read.
                long lengthleft = (_innerStream.Length - _chunkStartPosition);
                // With inner length 250 and chunk 100 starting at 200, this gives 50; starting at
                // 0 it gives 100.
                return lengthleft > _chunkSize ? _chunkSize : lengthleft;
            }
        }

        public override long Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = (int)value;
                // The value is chunk-relative; a chunk at 2000 set to 25 moves the inner stream to
                // 2025.
                _innerStream.Position = _chunkStartPosition + _position;
            }
        }
    }
}
