/*
 * Exception types with fixed messages. Each subclass overrides Message, so the text is the same
 * wherever it is thrown, and catching CustomException catches all of them.
 */
using System;

namespace BranoRen.Commons.Common
{
    /// <summary>
    /// 自定义错误
    /// </summary>
    public class CustomException : Exception
    {
        public CustomException() { }
    }
    /// <summary>
    /// 文本记录日志错误：错误原因，日志文件路径为空或不存在;
    /// </summary>
    public class NullTextLogFilePathCustomException : CustomException
    {
        public override string Message
        {
            get
            {
                return "文本记录日志错误：错误原因，日志文件路径为空或不存在";
            }
        }
    }

    /// <summary>
    /// Reports that the full path of a text log file is empty or does not exist.
    /// </summary>
    public class NullTextLogFullNameCustomException : CustomException
    {
        public override string Message
        {
            get
            {
                return "文本记录日志错误：错误原因，日志文件全路径为空或不存在";
                
            }
        }
    }
    /// <summary>
    ///  文本记录日志错误：错误原因，日志文件名为空;
    /// </summary>
    public class NullTextLogFileNameCustomException : CustomException
    {
        public override string Message
        {
            get
            {
                return "文本记录日志错误：错误原因，日志文件名为空" ;
                
            }
        }
    }
    /// <summary>
    /// 连接字符未初始化
    /// </summary>
    public class NullConnectionStrCustomException : CustomException
    {
        public override string Message
        {
            get
            {
                return "连接字符未初始化";
            }
        }
    }
     
}
