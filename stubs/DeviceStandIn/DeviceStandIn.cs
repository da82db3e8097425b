// Stand-in for the unit: the small tracking device that the tool programs over the USB serial cable.
// This machine has no unit, so this console program takes its place at the far end of a
// pseudo-terminal linked at the cable's port name (e.g. /dev/ttyUSB0). It answers the program's
// serial frames from its own state: the ESN and the four version bytes from its arguments,
// the three configuration blocks it stores (starting from the program's own defaults), the 21
// state bytes from what it has counted, and a vibration reading that changes with time.
//
// Usage: mono DeviceStandIn.exe PORT ESN TImaj TImin ARMmaj ARMmin
// It runs until SIGTERM or SIGINT, then removes its link.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Mono.Unix;

namespace SMARTONE
{
    internal static class DeviceStandIn
    {
        #region libc

        private const int O_RDWR = 0x0002;
        private const int O_NOCTTY = 0x0100;
        private const short POLLIN = 0x0001;
        private const int TCSANOW = 0;
        private const int TCIFLUSH = 0;
        private const int IN_NONBLOCK = 0x0800;
        private const uint IN_OPEN = 0x0020;

        [StructLayout(LayoutKind.Sequential)]
        private struct pollfd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int poll([In, Out] pollfd[] fds, uint nfds, int timeout);
        [DllImport("libc", SetLastError = true)] private static extern int inotify_init1(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int inotify_add_watch(int fd, string path, uint mask);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcflush(int fd, int queue);
        [DllImport("libc", SetLastError = true)] private static extern int symlink(string target, string link);
        [DllImport("libc", SetLastError = true)] private static extern int unlink(string path);

        private static void Fail(string what)
        {
            throw new InvalidOperationException(what + " failed, errno " + Marshal.GetLastWin32Error());
        }

        #endregion

        #region State of the unit

        private static byte[] esnBytes;
        private static byte[] versionBytes;
        private static readonly Dictionary<byte, byte[]> configBlocks = new Dictionary<byte, byte[]>();
        private static readonly Stopwatch uptime = Stopwatch.StartNew();

        private static int framesAnswered;
        private static int crcFailures;
        private static int esnReads;
        private static int versionReads;
        private static int blockReads;
        private static int blocksWritten;
        private static int stateReads;
        private static int vibrationReads;
        private static byte lastVibration;

        #endregion

        private static int Main(string[] args)
        {
            if (args.Length != 6)
            {
                Console.Error.WriteLine("usage: DeviceStandIn.exe PORT ESN TImaj TImin ARMmaj ARMmin");
                return 2;
            }
            string link = args[0];
            uint esn = uint.Parse(args[1]);
            esnBytes = new byte[] { (byte)(esn >> 24), (byte)(esn >> 16), (byte)(esn >> 8), (byte)esn };
            versionBytes = new byte[] { byte.Parse(args[2]), byte.Parse(args[3]), byte.Parse(args[4]), byte.Parse(args[5]) };

            // The unit starts with the program's own default configuration.
            cGeminiConfigParameters opParameters = new cGeminiConfigParameters();
            cMotionCOLParameters motionParameters = new cMotionCOLParameters();
            cAccumCountParameters accumParameters = new cAccumCountParameters();
            opParameters.initParameters();
            motionParameters.initParameters();
            accumParameters.initParameters();
            cOperationalConfiguration opConfig = new cOperationalConfiguration();
            cMotionCOLConfiguration motionConfig = new cMotionCOLConfiguration();
            cAccumulateCountConfiguration accumConfig = new cAccumulateCountConfiguration();
            opConfig.updateOperationalConfigParameters(opParameters);
            motionConfig.updateMotionCOLConfigParameters(motionParameters);
            accumConfig.updateAccumCountConfigParameters(accumParameters);
            foreach (byte[] frame in new byte[][] { opConfig.Get(), motionConfig.Get(), accumConfig.Get() })
            {
                configBlocks[frame[2]] = Payload(frame);
            }

            // The pseudo-terminal: the master is the unit's end, the slave is the cable's port.
            int master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0) Fail("posix_openpt");
            if (grantpt(master) != 0) Fail("grantpt");
            if (unlockpt(master) != 0) Fail("unlockpt");
            string slaveName = Marshal.PtrToStringAnsi(ptsname(master));
            // Kept open for the whole run, so the master sees no hang-up when the tool closes the port.
            int slave = open(slaveName, O_RDWR | O_NOCTTY);
            if (slave < 0) Fail("open " + slaveName);
            byte[] termios = new byte[256];
            if (tcgetattr(slave, termios) != 0) Fail("tcgetattr");
            cfmakeraw(termios);
            if (tcsetattr(slave, TCSANOW, termios) != 0) Fail("tcsetattr");
            UnixSymbolicLinkInfo linkInfo = new UnixSymbolicLinkInfo(link);
            if (linkInfo.Exists && linkInfo.IsSymbolicLink)
            {
                unlink(link);   // left by an earlier run
            }
            if (symlink(slaveName, link) != 0) Fail("symlink " + link);
            // The cable's port starts empty each time the tool opens it; the slave side held open here
            // would keep what the tool left unread, so every open of the port drops it.
            int opens = inotify_init1(IN_NONBLOCK);
            if (opens < 0 || inotify_add_watch(opens, slaveName, IN_OPEN) < 0) Fail("inotify");
            Console.WriteLine("{0}: unit ESN {1}, versions {2}.{3} {4}.{5}, on {6}", link, esn, args[2], args[3], args[4], args[5], slaveName);

            UnixSignal[] stopSignals = { new UnixSignal(Mono.Unix.Native.Signum.SIGTERM), new UnixSignal(Mono.Unix.Native.Signum.SIGINT) };
            List<byte> frameBytes = new List<byte>();
            byte[] readBuffer = new byte[256];
            pollfd[] pfd = { new pollfd { fd = opens, events = POLLIN }, new pollfd { fd = master, events = POLLIN } };
            try
            {
                while (!stopSignals[0].IsSet && !stopSignals[1].IsSet)
                {
                    pfd[0].revents = 0;
                    pfd[1].revents = 0;
                    int ready = poll(pfd, 2, 200);
                    if (ready == 0)
                    {
                        // A frame that stops half way is dropped, as the unit's receiver does.
                        frameBytes.Clear();
                        continue;
                    }
                    if (ready < 0)
                    {
                        continue;   // interrupted by a signal
                    }
                    // Opens first: an open that came before a request has its event queued already.
                    if (pfd[0].revents != 0)
                    {
                        while ((int)read(opens, readBuffer, (IntPtr)readBuffer.Length) > 0)
                        {
                        }
                        tcflush(slave, TCIFLUSH);
                    }
                    if (pfd[1].revents == 0)
                    {
                        continue;
                    }
                    int count = (int)read(master, readBuffer, (IntPtr)readBuffer.Length);
                    for (int i = 0; i < count; i++)
                    {
                        frameBytes.Add(readBuffer[i]);
                        // Resynchronise on 0xAA; the length is byte 1 and counts the whole frame.
                        while (frameBytes.Count > 0 && (frameBytes[0] != 0xAA || (frameBytes.Count >= 2 && frameBytes[1] < 5)))
                        {
                            frameBytes.RemoveAt(0);
                            int next = frameBytes.IndexOf(0xAA);
                            frameBytes.RemoveRange(0, next < 0 ? frameBytes.Count : next);
                        }
                        if (frameBytes.Count >= 2 && frameBytes.Count == frameBytes[1])
                        {
                            byte[] request = frameBytes.ToArray();
                            frameBytes.Clear();
                            byte[] reply = Answer(request);
                            if (reply != null)
                            {
                                write(master, reply, (IntPtr)reply.Length);
                                framesAnswered++;
                            }
                            Console.WriteLine("{0:HH:mm:ss.fff} {1}: got {2} -> {3}", DateTime.Now, link, Hex(request),
                                reply == null ? "no answer" : "sent " + Hex(reply));
                        }
                    }
                }
            }
            finally
            {
                linkInfo.Refresh();
                if (linkInfo.Exists && linkInfo.IsSymbolicLink && linkInfo.ContentsPath == slaveName)
                {
                    unlink(link);
                }
                close(opens);
                close(slave);
                close(master);
                Console.WriteLine("{0}: stopped, link removed", link);
            }
            return 0;
        }

        // The reply to one whole frame, or null when the unit stays silent.
        private static byte[] Answer(byte[] request)
        {
            if (!CRCFunctions.Check16CRC(request))
            {
                crcFailures++;
                return null;
            }
            byte cmd = request[2];
            switch (cmd)
            {
                case 0x01:
                    esnReads++;
                    return cConfigurationFrame.Frame(cmd, esnBytes);
                case 0x05:
                    versionReads++;
                    return cConfigurationFrame.Frame(cmd, versionBytes);
                case 0x43:
                case 0x46:
                case 0x48:
                    if (request.Length > 5)
                    {
                        configBlocks[cmd] = Payload(request);
                        blocksWritten++;
                        return cConfigurationFrame.Frame(cmd, new byte[0]);
                    }
                    blockReads++;
                    return cConfigurationFrame.Frame(cmd, configBlocks[cmd]);
                case 0x44:
                    stateReads++;
                    return cConfigurationFrame.Frame(cmd, StateBytes());
                case 0x4B:
                    vibrationReads++;
                    // A reading that wanders with time, 0..127 (the tool takes byte 4 & 0x7F).
                    long seconds = uptime.ElapsedMilliseconds / 1000;
                    lastVibration = (byte)((seconds * 7 + vibrationReads * 23) % 128);
                    return cConfigurationFrame.Frame(cmd, new byte[] { (byte)vibrationReads, lastVibration });
                default:
                    return null;
            }
        }

        // The 21 state bytes, from what the stand-in has counted; 16- and 32-bit values big-endian.
        private static byte[] StateBytes()
        {
            uint seconds = (uint)(uptime.ElapsedMilliseconds / 1000);
            List<byte> state = new List<byte> { (byte)(seconds >> 24), (byte)(seconds >> 16), (byte)(seconds >> 8), (byte)seconds };
            foreach (int counter in new int[] { framesAnswered, crcFailures, esnReads, versionReads, blockReads, blocksWritten, stateReads, vibrationReads })
            {
                state.Add((byte)(counter >> 8));
                state.Add((byte)counter);
            }
            state.Add(lastVibration);
            return state.ToArray();
        }

        private static byte[] Payload(byte[] frame)
        {
            byte[] payload = new byte[frame[1] - 5];
            Array.Copy(frame, 3, payload, 0, payload.Length);
            return payload;
        }

        private static string Hex(byte[] bytes)
        {
            StringBuilder text = new StringBuilder();
            foreach (byte b in bytes)
            {
                text.Append(text.Length == 0 ? "" : " ").Append(b.ToString("X2"));
            }
            return text.ToString();
        }
    }
}
