
/*
 * Void delegate type taking one int semaphore value.
 */
namespace ZenbeNia.ControlLib
{
    public delegate void SemaphoreChangedHandler(int semaphore);
}
