/*
 * Plays a wave sound through the CoreDll PlaySound export, either from a file path or from bytes
 * copied out of a stream. Which constructor ran decides Play's mode, and the stream bytes stay
 * pinned until the finalizer frees their handle.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace _Sound {

	// Windows Mobile PlaySound only.
	public class Sound {
		byte[] _Stream;
		GCHandle _Handle;
		string _FileName;
		
		// PlaySound
		const uint SND_ASYNC = 0x0001;
		const uint SND_FILENAME = 0x00020000;
		const uint SND_MEMORY = 0x00000004;
		
		[DllImport("CoreDll.DLL", SetLastError=true)]
		static extern int PlaySound(String szSound, IntPtr hMod, int flags);
		
		[DllImport("CoreDll.DLL", SetLastError=true)]
		static extern int PlaySound(byte[] szSound, IntPtr hMod, int flags);
		
		// Create a Sound object by wave file.
		public Sound(string fileName) {
			_FileName = fileName;
		}
		
		// Create a Sound object by memory buffer.
		public Sound(Stream stream) {
			_Stream = new byte[stream.Length];
			int offset = 0;
			while(offset < _Stream.Length) {
				// Read may return fewer bytes than asked, so the loop keeps going; an early end of
				// stream leaves the rest of the buffer zero.
				int read = stream.Read(_Stream, offset, _Stream.Length - offset);
				if(read <= 0)
					break;
				offset += read;
			}
			// Pinning keeps the buffer from moving while asynchronous playback may still be
			// reading it.
			_Handle = GCHandle.Alloc(_Stream, GCHandleType.Pinned);
		}
		
		~Sound() {
			if(_Handle.IsAllocated)
				_Handle.Free();
		}
		
		// Plays the sound asynchroneously.
		public void Play() {
			if(_FileName != null)
				PlaySound(_FileName, IntPtr.Zero, (int)(SND_FILENAME | SND_ASYNC));
			else
				PlaySound(_Stream, IntPtr.Zero, (int)(SND_MEMORY | SND_ASYNC));
		}
	}
}
