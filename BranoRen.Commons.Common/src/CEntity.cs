/*
 * A serializable base class for entities that offers JSON conversion through Json.NET and property
 * get and set notifications. Subscribers attach through the public WhenPropertySet and
 * WhenPropertyGet events, which store handlers in private events. Derived classes raise those
 * events through the protected OnPropertySet and OnPropertyGet methods, passing a CEventProperty
 * that handlers can inspect or change.
 */
using System;
using Newtonsoft.Json;

namespace BranoRen.Commons.Common
{
    [Serializable]
    public abstract class CEntity:IDisposable
    {
       
         event DWhenPropertyGet whenPropertyGet;
         event DWhenPropertySet whenPropertySet;
        
        public event DWhenPropertySet WhenPropertySet
        {
            add
            {
                // The handler is wrapped in a new delegate of the same type and stored in the
                // private event that OnPropertySet invokes.
                this.whenPropertySet += new DWhenPropertySet(value);
            }

            remove
            {
                whenPropertySet -= new DWhenPropertySet(value);
            }
        }

        public event DWhenPropertyGet WhenPropertyGet
        {
            add
            {
                this.whenPropertyGet += new DWhenPropertyGet(value);
            }

            remove
            {
                whenPropertyGet -= new DWhenPropertyGet(value);
            }
        }
        /// <summary>
        /// Does nothing when no handler is attached. Handlers receive the same CEventProperty, so a
        /// value a handler sets through FiledValue is visible to the caller afterwards.
        /// </summary>
        protected virtual void OnPropertySet(object sender, CEventProperty e)
        {
            if (whenPropertySet != null)
            {
                whenPropertySet(sender, e);
            }

        }


        protected virtual void OnPropertyGet(object sender, CEventProperty e)
        {
            if (whenPropertyGet != null)
            {
                whenPropertyGet(sender, e);
            }
        }


        /// <summary>
        /// 转换为JSON
        /// </summary>
        /// <returns></returns>
        public virtual string ToJson()
        {
            // Serializes the runtime type's public members, so derived entities include their own
            // properties.
            return JsonConvert.SerializeObject(this);
        }
        /// <summary>
        /// 把json格式的字符创序列化为类型为T的对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="str"></param>
        /// <returns></returns>
        public static T FromJson<T>(string str) 
        {
            // Only the empty string short-circuits to default(T); null and all other text go to
            // Json.NET.
            if (str != string.Empty)
            {
                return JsonConvert.DeserializeObject<T>(str);
            }
            else
                
                return default(T);
        }
        /// <summary>
        /// 将对象转换为Json
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToJson(object obj)
        {
            // A null object gives the empty string, which FromJson in turn maps back to
            // default(T).
            if (obj != null)
            {
                return JsonConvert.SerializeObject(obj);
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Holds no resources, so disposing does nothing.
        /// </summary>
        public void Dispose()
        {
        }
      
    }
}
