/*
 * Conversion helpers that move values between forms: loose type conversion with a default on
 * failure, binary serialization of whole objects, JPEG encoding and decoding of images, and JSON
 * text into a Hashtable. Each method is static and self-contained; the other helpers in this
 * library call ConToValue to parse text fields into numbers and dates.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace BranoRen.Commons.Common
{
    /// <summary>
    /// 转换类
    /// </summary>
    public class CDataConvert
    {
        /// <summary>
        /// object转换为T格式
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="p_value"></param>
        /// <returns></returns>
        public static T ConToValue<T>(object p_value)
        {
            try
            {
                // Convert.ChangeType needs an IConvertible value. Any failure returns default(T):
                // "abc" to int gives 0, and null to int also gives 0 because the cast throws and
                // is caught.
                return (T)System.Convert.ChangeType(p_value, typeof(T));
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// 对象序列化字节
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] ObjectToBytes(Object obj)
        {
            // BinaryFormatter only accepts object graphs whose types are marked serializable.
            // BytesToObject below reverses this byte layout.
            using (MemoryStream ms = new MemoryStream())
            {
                /**定义二进制格式化类对象，承载序列化的作用。*/
                IFormatter formatter = new BinaryFormatter();
                /**使用 二进制格式化类对象 的serialize方法 序列化表格给内存流。*/
                formatter.Serialize(ms, obj);
                /**使用 内存流的ToArray() 转换内存流中的数据到字节数组。*/
                return ms.ToArray();
            }
        }
        /// <summary>
        /// 字节数组序列化为对象
        /// </summary>
        /// <param name="Bytes"></param>
        /// <returns></returns>
        public static Object BytesToObject(Byte[] Bytes)
        {
            // Restores the object graph written by ObjectToBytes. The bytes must come from the
            // same binary format, or Deserialize throws.
            using (MemoryStream ms = new MemoryStream(Bytes))
            {
                /**定义二进制格式化类对象，承载序列化的作用。*/
                IFormatter formatter = new BinaryFormatter();
                /**使用 二进制格式化类对象(BinaryFormatter) 的反序列化的方法 反序列化字节数组到原类型对象。*/
                return formatter.Deserialize(ms);
            }
        }
        /// <summary>
        /// 转换图片为JPEG格式的字节组
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static byte[] GetImageByte(Image img)
        {
            MemoryStream ms = new MemoryStream();

            // The image is always re-encoded as JPEG, whatever its source format.
            img.Save(ms, ImageFormat.Jpeg);

            byte[] byt = ms.ToArray();

            ms.Close();

            return byt;
        }

        /// <summary>
        /// 转换字节为图片
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Image GetByteToImage(byte[] b)
        {
            // The stream is not closed, because an Image created by FromStream needs its source
            // stream kept open while the image is in use.
            MemoryStream ms = new MemoryStream(b);

            Image img = Image.FromStream(ms);

            return img;
        }
        /// <summary>
        /// 将json格式的字同转换为hashtable
        /// </summary>
        /// <param name="_json"></param>
        /// <returns></returns>
        public static Hashtable GetHashTableByJson(string _json)
        {
            // Json.NET fills the Hashtable from a top-level JSON object; nested objects and arrays
            // stay as Json.NET token objects instead of becoming Hashtables.
            Hashtable ht = JsonConvert.DeserializeObject<Hashtable>(_json);
            
            return ht;
        }





    }
}
