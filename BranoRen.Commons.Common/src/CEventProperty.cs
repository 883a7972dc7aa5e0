/*
 * Carries one field's name and value through a property notification, and records whether a
 * handler replaced the value and whether a typed read failed. CEntity passes one instance to every
 * handler, so both flags tell the raiser what the handlers did.
 */
namespace BranoRen.Commons.Common
{
    /// <summary>
    /// 应用程序间传递的字段值类
    /// </summary>
    public class CEventProperty : CEventArg
    {
        private bool b_suess = true;//转换成功标记
        private bool b_isChangeFieldValue = false;//是否修改字段值
        private string m_FiledName;
        private object m_FiledValue;

        public bool IsChangeValue
        {
            get
            {
                return b_isChangeFieldValue;
            }
        }
       

        public object FiledValue
        {
            get
            {
                return m_FiledValue;
            }
            set
            {
                // Any assignment marks the value as changed, even when the same value is set
                // again.
                b_isChangeFieldValue = true;
                m_FiledValue = value;
            }
        }
        /// <summary>
        /// 是否转换成功标记
        /// </summary>
        public bool IsSuess
        {
            get
            {
                return b_suess;
            }
        }
        /// <summary>
        /// 字段类型介绍
        /// </summary>
        public string FiledName
        {
            get
            {
                return m_FiledName;
            }
            set
            {
                m_FiledName = value;
            }
        }
        /// <summary>
        /// 构造函数包含字段值和字段名
        /// </summary>
        /// <param name="p_FieldName"></param>
        /// <param name="p_FieldValue"></param>
        public CEventProperty(string p_FieldName, object p_FieldValue)
        {
            // The constructor writes the field directly, so IsChangeValue stays false until a
            // handler uses the setter.
            m_FiledName = p_FieldName;
            m_FiledValue = p_FieldValue;
        }
        /// <summary>
        /// 获取泛型的字段值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetFieldValue<T>()
        {
            try
            {
                // This is a cast, not a conversion. A boxed int read as long throws
                // InvalidCastException, and null read as a value type throws.
                return (T)m_FiledValue;
            }
            catch
            {
                // A failed read returns default(T) and clears the success flag for good, because
                // no code sets it back to true.
                b_suess = false;
                return default(T);
            }
        }


    }
}
