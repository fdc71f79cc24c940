/*
 * Contract for objects with a readable and settable integer sequence number.
 */
namespace BriviRen.ServicesInterface.Procument
{
    public interface ISequencedObject
    {
        int SequenceNumber { get; set; }
    }
}
