/*
 * Plays the embedded alarm sound in a loop through winmm's PlaySound and stops it. PlayLooping
 * copies the resource into byteArray and pins it with a GCHandle, because asynchronous memory
 * playback keeps reading that buffer after the call returns. Stop and FreeHandle end playback
 * before releasing the pin.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using SecuritySystem.Properties;

namespace SecuritySystem
{
    public class SoundPlayerAPI
    {
        //Enum declares various possible argument values
        [Flags]
        private enum SoundFlags
        {
            SND_SYNC = 0x0,
            SND_ASYNC = 0x1,
            SND_NODEFAULT = 0x2,
            SND_MEMORY = 0x4,
            SND_LOOP = 0x8,
            SND_NOSTOP = 0x10,
            SND_PURGE = 0x40,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000
        }

        [DllImport("winmm.dll", SetLastError = true)]
        private static extern bool PlaySound(byte[] ptrToSound, UIntPtr hmod, uint fdwSound);

        [DllImport("winmm.dll", SetLastError = true)]
        private static extern bool PlaySound(IntPtr ptrToSound, UIntPtr hmod, uint fdwSound);

        private byte[] byteArray;
		/// <summary>
		/// Holds the pin while a sound plays; null means nothing is pinned.
		/// </summary>
		private GCHandle? gcHandle = null;
		
        private byte[] ByteArray
        {
            get { return byteArray; }
            // Replacing the buffer first stops playback and unpins the old array, so the native
            // side does not go on reading memory that can move.
            set 
        	{
				FreeHandle();
				byteArray = value;
			}
        }

        public void PlayLooping()
        {
        	using (Stream stream = Resources.alarm)
        		LoadStream(stream);
            
            if (ByteArray != null)
            {
                this.gcHandle = GCHandle.Alloc(this.ByteArray, GCHandleType.Pinned);
                PlaySound(this.gcHandle.Value.AddrOfPinnedObject(), UIntPtr.Zero, (uint)(SoundFlags.SND_MEMORY | SoundFlags.SND_ASYNC | SoundFlags.SND_LOOP));
            }
            else
                PlaySound(null, UIntPtr.Zero, (uint)(SoundFlags.SND_MEMORY | SoundFlags.SND_ASYNC | SoundFlags.SND_LOOP));
        }

        public void Stop()
        {
            PlaySound(null, UIntPtr.Zero, (uint)(SoundFlags.SND_PURGE));
            FreeHandle();
        }

        private void LoadStream(Stream stream)
        {
            if (stream != null)
            {
                byte[] byteBuffer = new byte[stream.Length];
                stream.Read(byteBuffer, 0, (int)stream.Length);
                ByteArray = byteBuffer;
            }
            else
                ByteArray = null;
        }

        private void FreeHandle()
        {
    		if (this.gcHandle != null)
    		{
	           	// Playback is stopped before Free, so the sound no longer reads the buffer once it
	           	// is unpinned.
	           	PlaySound(null, UIntPtr.Zero, 0);
	            this.gcHandle.Value.Free();
	            this.gcHandle = null;
			}
        }
    }
}
