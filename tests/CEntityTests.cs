/*
 * Checks CEntity's JSON helpers and its property events through a small Person entity whose Name
 * accessors raise them. Also checks the CEventProperty value wrapper that is handed to the
 * handlers.
 */
using System.Collections.Generic;
using BranoRen.Commons.Common;
using Xunit;

namespace Tests
{
    public class CEntityTests
    {
        /// <summary>
        /// Each accessor raises its event before acting, so set handlers see the new value while
        /// the field still holds the old one.
        /// </summary>
        public class Person : CEntity
        {
            private string m_Name;

            public string Name
            {
                get
                {
                    OnPropertyGet(this, new CEventProperty("Name", m_Name));
                    return m_Name;
                }
                set
                {
                    OnPropertySet(this, new CEventProperty("Name", value));
                    m_Name = value;
                }
            }
        }

        [Fact]
        public void ToJsonAndFromJsonRoundTrip()
        {
            Person person = new Person { Name = "x" };
            Assert.Equal("{\"Name\":\"x\"}", person.ToJson());
            Assert.Equal("x", CEntity.FromJson<Person>(person.ToJson()).Name);
            Assert.Equal("{\"Name\":\"x\"}", CEntity.ToJson((object)person));
            // Null gives an empty string and empty text gives null; neither throws.
            Assert.Equal(string.Empty, CEntity.ToJson(null));
            Assert.Null(CEntity.FromJson<Person>(""));
        }

        [Fact]
        public void PropertyEventsAreRaisedUntilRemoved()
        {
            List<string> seen = new List<string>();
            // Kept in a variable so that the same delegate instance can be unsubscribed further
            // down.
            DWhenPropertySet onSet = (s, e) => seen.Add("set " + e.FiledName + "=" + e.GetFieldValue<string>());
            Person person = new Person();
            person.WhenPropertySet += onSet;
            person.WhenPropertyGet += (s, e) => seen.Add("get " + e.FiledName);

            person.Name = "x";
            string name = person.Name;
            person.WhenPropertySet -= onSet;
            person.Name = "y";

            // The second set is not recorded because its handler was removed; the get handler
            // stays attached, but nothing reads Name again.
            Assert.Equal(new[] { "set Name=x", "get Name" }, seen);
        }

        [Fact]
        public void CEventPropertyGetFieldValueFlagsAFailedCast()
        {
            CEventProperty property = new CEventProperty("Age", 5);
            Assert.Equal(5, property.GetFieldValue<int>());
            Assert.True(property.IsSuess);
            // A cast to the wrong type gives null and clears IsSuess, which reflects only the
            // latest call.
            Assert.Null(property.GetFieldValue<string>());
            Assert.False(property.IsSuess);
            Assert.False(property.IsChangeValue);
            property.FiledValue = 6;
            // IsChangeValue turns true only once FiledValue is assigned.
            Assert.True(property.IsChangeValue);
        }
    }
}
