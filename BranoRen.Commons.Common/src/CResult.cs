/*
 * The outcome of an operation: a success flag, an error message, the kind of operation, and
 * separate slots for a return value, data and a tag. All members are plain get and set pairs, so
 * the constructors only set the starting values.
 */
namespace BranoRen.Commons.Common
{
    /// <summary>
    /// 返回类信息
    /// </summary>
    public  class CResult
    {
        private bool m_Success;
        private object m_ReturnValue;
        private object m_data;
        private string m_ErrorInformation;
        private object _tag;
        /// <summary>
        /// 内容
        /// </summary>
        public object Data
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
            }
        }

        /// <summary>
        /// 标记不能轻易应用
        /// </summary>
        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }
        /// <summary>
        /// 操作是否成功
        /// </summary>
        public bool Success
        {
            get
            {
                return m_Success;
            }
            set
            {
                m_Success = value;

            }
        }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorInformation
        {
            get
            {
                return m_ErrorInformation;
            }
            set
            {
                m_ErrorInformation = value;
            }
        }
        /// <summary>
        /// The None initializer is always overwritten, because every constructor sets UnKnow.
        /// </summary>
        private EOperateType m_CurrOperateType = EOperateType.None;
        /// <summary>
        /// 操作
        /// </summary>
        public EOperateType CurrOperateType
        {
            get
            {
                return m_CurrOperateType;
            }
            set
            {
                m_CurrOperateType = value;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public CResult()
        {
            // A result counts as successful unless a caller says otherwise.
            Success = true;
            m_CurrOperateType = EOperateType.UnKnow;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="flag"></param>
        public CResult(bool flag)
        {
            Success = flag;
            m_CurrOperateType = EOperateType.UnKnow;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="ErrorMassage"></param>
        public CResult(bool flag, string ErrorMassage)
        {
            // The message is stored whatever the flag is, so a successful result can also carry
            // text.
            Success = flag;
            m_CurrOperateType = EOperateType.UnKnow;
            m_ErrorInformation = ErrorMassage;

        }
        /// <summary>
        /// 返回值对象类型
        /// </summary>
        public object Value
        {
            // Value, Data and Tag are three independent slots; setting one leaves the others
            // unchanged.
            get
            {
                return m_ReturnValue;
            }
            set
            {
                m_ReturnValue = value;
            }
        }
    }
}
