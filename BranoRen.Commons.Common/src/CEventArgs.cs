/*
 * Delegate signatures for entity events: DWhenOperateEntity returns a bool to its caller, and the
 * others return nothing. The property delegates take a CEventProperty, and the add, update, delete
 * and get delegates take a CEventArg.
 */
namespace BranoRen.Commons.Common
{
    public delegate bool DWhenOperateEntity(object sender, CEventArg e);
    public delegate void DWhenPropertySet(object sender, CEventProperty e);
    public delegate void DWhenPropertyGet(object sender, CEventProperty e);
    public delegate void DWhenAddNewEntity(object sender, CEventArg e);
    public delegate void DWhenUpDateEntity(object sender, CEventArg e);
    public delegate void DWhenDeleteEntity(object sender, CEventArg e);
    public delegate void DWhenGetEntity(object sender, CEventArg e);
    public delegate void DWhenGetEntitys(object sender, CEventArg e);
}
