/*
 * Shared enums for page state and operation type, and the contract that turns a table row into a
 * CEntity.
 */
namespace BranoRen.Commons.Common
{
    public enum EPageState
    {
        /// <summary>
        /// Numbering starts at 1, so None is 1 and UpDate is 5; default(EPageState) is 0, which
        /// matches no member.
        /// </summary>
        None = 1,
        ReadOnly,
        Write,
        NewAdd,
        UpDate
    }
    /// <summary>
    /// 操作类型
    /// </summary>
    public enum EOperateType
    {
        /// <summary>
        /// Numbering starts at 0, so Error is the default value of this enum.
        /// </summary>
        Error,
        None,
        Seach,
        Insert,
        UpDate,
        Delete,
        UnKnow,
        BatchUpdate,
        Verification
    }
    /// <summary>
    /// 转换表项目为 CEntity项目
    /// </summary>
    public interface IConvertTableToEntity
    {
         CEntity ConvertToEntity(int index);
    }
}
