/*
 * A plain container passed between application parts, carrying a CResult, an arbitrary data object
 * and a CEntity. The properties only store and return their fields, and CEventProperty extends
 * this class for per-field notifications.
 */
using System;

namespace BranoRen.Commons.Common
{
    /// <summary>
    /// 应用程序间传递的值类
    /// </summary>
    public class CEventArg:IDisposable
    {
        private CResult m_Result;
        private object m_data;
        
       
        /// <summary>
        /// The associated entity. It stays null until set, because the class has no constructor
        /// that fills it.
        /// </summary>
        private CEntity m_Value;
       /// <summary>
       /// 内部关联对象
       /// </summary>
        public CEntity Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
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
        public CResult Result
        {
            get
            {
                return m_Result;
            }
            set
            {
                m_Result = value;
            }
        }

        /// <summary>
        /// Holds no resources, so disposing does nothing.
        /// </summary>
        public void Dispose()
        {
            
        }
    }
}
