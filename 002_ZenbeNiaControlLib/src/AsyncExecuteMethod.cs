/*
 * Delegate types for a completion callback and a step that receives an AsyncExecuteForm.
 */
namespace ZenbeNia.ControlLib
{
    public delegate void CompletedHandler();
    public delegate void AsyncRunHandler(AsyncExecuteForm frm);
}
