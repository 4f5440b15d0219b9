// Stand-in for SlimDX (namespace SlimDX.DirectSound): sound buffers that make no sound. A
// SecondarySoundBuffer reads a WAV file's RIFF header (format and data length) and keeps a play
// position that advances with real time at the file's byte rate while "playing": it wraps at the
// end when looping and otherwise stops there (the position returns to 0). No samples are decoded
// and nothing reaches a sound device; Volume is only kept. This namespace defines no name that
// clashes with SlimDX.Direct3D9 or System.Drawing.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SlimDX.DirectSound
{
    public enum CooperativeLevel
    {
        Normal = 1,
        Priority = 2,
    }

    [Flags]
    public enum PlayFlags
    {
        None = 0,
        Looping = 1,
    }

    [Flags]
    public enum BufferStatus
    {
        None = 0,
        Playing = 1,
        Looping = 4,
    }

    /// <summary>Stand-in for the DirectSound object; holds nothing.</summary>
    public class DirectSound : IDisposable
    {
        public DirectSound() { }

        public void SetCooperativeLevel(IntPtr windowHandle, CooperativeLevel cooperativeLevel) { }

        public void Dispose() { }
    }

    /// <summary>A silent buffer over a WAV file's data: it knows the data's length and timing.</summary>
    public class SecondarySoundBuffer : IDisposable
    {
        private readonly int bytesPerSecond;
        private readonly Stopwatch clock = new Stopwatch();
        private long startPosition;
        private bool playing;
        private bool looping;
        private int volume;

        /// <summary>Reads the RIFF/WAVE header. Throws FileNotFoundException or InvalidDataException.</summary>
        public SecondarySoundBuffer(DirectSound directSound, string fileName)
        {
            if (directSound == null) throw new ArgumentNullException(nameof(directSound));
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));
            string path = StubPath.Resolve(fileName);
            if (!File.Exists(path)) throw new FileNotFoundException("Sound file not found.", fileName);

            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                long fileLength = reader.BaseStream.Length;
                if (fileLength < 12 || ReadTag(reader) != "RIFF")
                    throw new InvalidDataException(fileName + " is not a RIFF file.");
                reader.ReadUInt32();
                if (ReadTag(reader) != "WAVE")
                    throw new InvalidDataException(fileName + " is not a WAVE file.");

                bool haveFormat = false, haveData = false;
                int channels = 0;
                while (reader.BaseStream.Position + 8 <= fileLength && !(haveFormat && haveData))
                {
                    string tag = ReadTag(reader);
                    long size = reader.ReadUInt32();
                    long bodyStart = reader.BaseStream.Position;
                    long remaining = fileLength - bodyStart;
                    if (tag == "fmt ")
                    {
                        if (size < 16 || remaining < 16)
                            throw new InvalidDataException(fileName + ": the fmt chunk is too short.");
                        reader.ReadUInt16();                      // format tag
                        channels = reader.ReadUInt16();
                        SamplesPerSecond = reader.ReadInt32();
                        bytesPerSecond = reader.ReadInt32();
                        BlockAlign = reader.ReadUInt16();
                        haveFormat = true;
                    }
                    else if (tag == "data")
                    {
                        Length = (int)Math.Min(size, Math.Min(remaining, int.MaxValue));
                        haveData = true;
                    }
                    reader.BaseStream.Position = bodyStart + size + (size & 1);
                }
                if (!haveFormat) throw new InvalidDataException(fileName + ": no fmt chunk.");
                if (!haveData) throw new InvalidDataException(fileName + ": no data chunk.");
                if (channels <= 0 || SamplesPerSecond <= 0 || BlockAlign <= 0)
                    throw new InvalidDataException(fileName + ": bad format.");
                if (bytesPerSecond <= 0) bytesPerSecond = SamplesPerSecond * BlockAlign;
                Length -= Length % BlockAlign;
            }
        }

        /// <summary>Bytes of sound data.</summary>
        public int Length { get; }

        public int BlockAlign { get; }

        public int SamplesPerSecond { get; }

        /// <summary>Attenuation in hundredths of a decibel, -10000..0.</summary>
        public int Volume
        {
            get { return volume; }
            set { volume = Math.Max(-10000, Math.Min(0, value)); }
        }

        public BufferStatus Status
        {
            get
            {
                Advance();
                if (!playing) return BufferStatus.None;
                return looping ? BufferStatus.Playing | BufferStatus.Looping : BufferStatus.Playing;
            }
        }

        /// <summary>The play position in bytes (a multiple of BlockAlign, below Length).</summary>
        public int CurrentPlayPosition
        {
            get { return (int)Advance(); }
            set
            {
                long position = Math.Max(0, Math.Min((long)value, Length));
                position -= position % BlockAlign;
                if (position >= Length) position = 0;
                startPosition = position;
                if (playing) clock.Restart();
                else clock.Reset();
            }
        }

        /// <summary>Plays on from the current position.</summary>
        public void Play(int priority, PlayFlags flags)
        {
            startPosition = Advance();
            looping = (flags & PlayFlags.Looping) != 0;
            playing = Length > 0;
            clock.Reset();
            if (playing) clock.Start();
        }

        /// <summary>Stops where it is; Play goes on from there.</summary>
        public void Stop()
        {
            startPosition = Advance();
            playing = false;
            clock.Reset();
        }

        public void Dispose()
        {
            Stop();
        }

        // Brings the position up to date with the clock; returns it.
        private long Advance()
        {
            if (!playing) return startPosition;
            long position = startPosition + (long)(clock.Elapsed.TotalSeconds * bytesPerSecond);
            if (position >= Length)
            {
                if (looping)
                {
                    position %= Length;
                }
                else
                {
                    playing = false;
                    clock.Reset();
                    startPosition = 0;
                    return 0;
                }
            }
            return position - position % BlockAlign;
        }

        private static string ReadTag(BinaryReader reader) => Encoding.ASCII.GetString(reader.ReadBytes(4));
    }
}
