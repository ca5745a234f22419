using System;
using System.Runtime.InteropServices;

namespace alleTo
{
    public class unmanagedAuto
    {
        [DllImport("libc.dylib", EntryPoint = "getpwuid", ExactSpelling = true, SetLastError = true)]
        internal static extern IntPtr libc_getpwuid(uint uid);
   
        static Passwd CopyStuff(IntPtr _passwdPtr)
        {
            // Field order and sizes must match the native struct exactly; PtrToStructure reads by
            // sequential layout, so reordering or resizing a field shifts every later one.
            _Passwd_macOS _passwd = (_Passwd_macOS)Marshal.PtrToStructure(_passwdPtr, typeof(_Passwd_macOS));
            Passwd passwd = new Passwd();

            // PtrToStringAuto picks its encoding by platform; on Unix it reads UTF-8, matching the
            // Ansi call below.
            passwd.pw_name = Marshal.PtrToStringAuto(_passwd.pw_name);
            Console.WriteLine("pw_name w/Marshal.PtrToStringAuto(): " + passwd.pw_name);
            
            passwd.pw_name = Marshal.PtrToStringAnsi(_passwd.pw_name);
            Console.WriteLine("pw_name w/Marshal.PtrToStringAnsi(): " + passwd.pw_name);
            
            return passwd;
        }
        public static Passwd Invoke(uint uid) {
            IntPtr passwdPtr = libc_getpwuid(uid);
            if (passwdPtr == IntPtr.Zero) return null;
            return CopyStuff(passwdPtr);
        }

        static void Main(string[] args)
        {
            // Invoke returns null where there is no such user.
            Invoke(501);
        }
    }

    // The managed copy of the fields read from `struct passwd`
    public class Passwd
    {
        public string pw_name;
    }

    // The data returned matches C's `struct passwd` from the perspective of macOS
    internal struct _Passwd_macOS {
        public IntPtr pw_name;
        public IntPtr pw_passwd;
        public uint pw_uid;
        public uint pw_gid;
        /// <summary>
        /// time_t is 64 bits here.
        /// </summary>
        public long pw_change; // time_t
        public IntPtr pw_class;
        public IntPtr pw_gecos;
        public IntPtr pw_dir;
        public IntPtr pw_shell;
        public long pw_expire; // time_t
    }
}
