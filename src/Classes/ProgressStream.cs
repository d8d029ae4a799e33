/*
 * Wraps a readable stream and forwards its members to it, raising PositionChanged after reads,
 * writes, seeks and Position sets so callers can track movement. Only Read also raises
 * ProgressChanged, with a whole percentage of Position over Length that is reported only when it
 * rises above the last reported value. Close and disposal release the wrapped stream and set
 * IStream to null, after which the forwarded members throw.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace Classes
{
    public class ProgressStream : Stream, IDisposable
    {
        public Stream IStream { get; private set; }

        public event EventHandler PositionChanged;
        public event ProgressChangedEventHandler ProgressChanged;
        /// <summary>
        /// Last percentage reported. It only grows and is never reset here, so re-reading from the
        /// start raises no progress events until the reading passes this value.
        /// </summary>
        public int Progress = 0;

        /// <summary>
        /// Rejects null, unreadable and zero-length streams; reading Length also requires a
        /// seekable stream, otherwise it throws NotSupportedException.
        /// </summary>
        public ProgressStream(Stream stream)
        {
            if ((stream == null || stream.Length <= 0) || (!stream.CanRead))
            {
                throw new ArgumentException("stream");
            }

            this.IStream = stream;
        }

        #region Implemented parent methods for Stream

        public override void Close()
        {
            if (this.IStream == null)
            {
                return;
            }

            this.IStream.Close();
            this.IStream = null;
        }

        /// <summary>
        /// Stream.Dispose() calls the overridden Close, which already closes and clears IStream, so
        /// the check below normally returns at once.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Dispose();
            if (this.IStream == null)
            {
                return;
            }

            this.IStream.Dispose();
            this.IStream = null;
        }

        public override void Flush()
        {
            this.IStream.Flush();
        }

        public override IAsyncResult BeginRead(byte[] buffer, int offset,
                    int count, AsyncCallback callback, object state)
        {
            return this.IStream.BeginRead(buffer, offset, count, callback, state);
        }

        #endregion

        #region Event delegator methods

        // The OnProgressChanged member is called to raise the ProgressChanged event.
        protected virtual void OnProgressChanged()
        {
            // check if there are any subscribers
            if (this.ProgressChanged != null)
            {
                // The integer cast truncates: Position 1999 of Length 2000 gives 99, and 2000 of
                // 2000 gives 100. Zero is never reported, because it does not exceed the starting
                // value.
                int progress = (int)(this.Position * 100.0 / this.Length);
                if (progress > Progress)
                {
                    Progress = progress;

                    // call them
                    this.ProgressChanged(this,
                         new ProgressChangedEventArgs(Progress, null));
                }
            }
        }

        // The OnPositionChanged member is called to raise the
        // PositionChanged event.
        protected virtual void OnPositionChanged()
        {
            // check if there are any subscribers
            if (this.PositionChanged != null)
            {
                // call them
                this.PositionChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Overriden parent methods for Stream

        /// <summary>
        /// Asynchronous and single-byte reads raise PositionChanged only; ProgressChanged comes
        /// from Read alone.
        /// </summary>
        public override int EndRead(IAsyncResult asyncResult)
        {
            int Result = this.IStream.EndRead(asyncResult);

            this.OnPositionChanged();

            return Result;
        }

        public override IAsyncResult BeginWrite(byte[] buffer, int offset,
                        int count, AsyncCallback callback, object state)
        {
            return this.IStream.BeginWrite(buffer, offset, count, callback, state);
        }

        public override void EndWrite(IAsyncResult asyncResult)
        {
            this.IStream.EndWrite(asyncResult);
            this.OnPositionChanged();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            long Result = this.IStream.Seek(offset, origin);
            this.OnPositionChanged();

            return Result;
        }

        /// <summary>
        /// SetLength raises no event, although it changes the Length that OnProgressChanged divides
        /// by.
        /// </summary>
        public override void SetLength(long value)
        {
            this.IStream.SetLength(value);
        }

        /// <summary>
        /// Both events fire after every call, including one that returns 0 at the end of the
        /// stream.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int Result = this.IStream.Read(buffer, offset, count);

            this.OnPositionChanged();
            this.OnProgressChanged();

            return Result;
        }

        public override int ReadByte()
        {
            int Result = this.IStream.ReadByte();
            this.OnPositionChanged();

            return Result;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            this.IStream.Write(buffer, offset, count);
            this.OnPositionChanged();
        }

        public override void WriteByte(byte value)
        {
            this.IStream.WriteByte(value);
            this.OnPositionChanged();
        }

        #endregion

        #region Overriden parent properties for Stream

        public override bool CanRead
        {
            get { return this.IStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return this.IStream.CanSeek; }
        }

        public override bool CanTimeout
        {
            get { return this.IStream.CanTimeout; }
        }

        public override bool CanWrite
        {
            get { return this.IStream.CanWrite; }
        }

        public override long Length
        {
            get { return this.IStream.Length; }
        }

        public override long Position
        {
            get
            {
                return this.IStream.Position;
            }
            // Setting Position raises PositionChanged but not ProgressChanged, so seeking back
            // never lowers Progress.
            set
            {
                this.IStream.Position = value;
                this.OnPositionChanged();
            }
        }

        public override int ReadTimeout
        {
            get
            {
                return this.IStream.ReadTimeout;
            }
            set
            {
                this.IStream.ReadTimeout = value;
            }
        }

        public override int WriteTimeout
        {
            get
            {
                return this.IStream.WriteTimeout;
            }
            set
            {
                this.IStream.WriteTimeout = value;
            }
        }
        #endregion
    }
}
