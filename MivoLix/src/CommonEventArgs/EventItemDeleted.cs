/*
 * Event arguments for a deleted item; the base class stores its code.
 */
namespace MivoLix.CommonEventArgs
{
    public class EventItemDeleted : EventWrongCode
    {
         
        public EventItemDeleted(string p_strCode)
            : base(p_strCode)
        {
           
        }
    }
}
