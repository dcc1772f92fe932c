/*
 * Declares COM interop types for the Windows fax COM library: a job-status enumeration and a
 * trimmed outgoing-job interface that exposes only the job's Id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FAXCOMEXLib
{
    [TypeIdentifier("2bf34c1a-8cac-419f-8547-32fdf6505db8", "FAXCOMEXLib.FAX_JOB_STATUS_ENUM")]
    public enum FAX_JOB_STATUS_ENUM
    {
        fjsPENDING = 1,
        fjsINPROGRESS = 2,
        fjsFAILED = 8,
        fjsPAUSED = 0x10,
        fjsNOLINE = 0x20,
        fjsRETRYING = 0x40,
        fjsRETRIES_EXCEEDED = 0x80,
        fjsCOMPLETED = 0x100,
        fjsCANCELED = 0x200,
        fjsCANCELING = 0x400,
        fjsROUTING = 0x800,
    }

    [ComImport]
    [Guid("6356DAAD-6614-4583-BF7A-3AD67BBFC71C")]
    [TypeIdentifier]
    public interface IFaxOutgoingJob
    {
        /// <summary>
        /// Reserves the five vtable slots ahead of Id so its getter binds to the right COM slot;
        /// removing it would shift every later member.
        /// </summary>
        void _VtblGap1_5();

        [DispId(6)]
        string Id { [return: MarshalAs(UnmanagedType.BStr)] [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
