/*
 * Event delegate whose handlers receive the sender and an ObjectEventArgs.
 */
namespace mibeDex.telneLio
{
    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
}
