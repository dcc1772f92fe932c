/*
 * Contract for profile items that carry one settable NoteDataContract.
 */
namespace Pharmacy.DataContract.Interface
{
    public interface IPatientProfileInfoWithNote
    {
        Note.NoteDataContract Note { get; set; }
    }
}
