/*
 * Removes every subscriber of an event by setting the delegate field named like the event to null
 * on the object's runtime type.
 */
using System;
using System.Reflection;

namespace Spring
{
    public static class EventHelper
    {
        /// <summary>
        /// 清空目标对象的事件
        /// </summary>
        /// <param name="target"></param>
        /// <param name="eventName"></param>
        public static void ClearEvent(object target, string eventName)
        {
            // A null target or an empty name is a silent no-op.
            if (target == null || string.IsNullOrEmpty(eventName))
                return;

            // 获取目标对象的类型
            Type type = target.GetType();
            BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

            // 获取事件对象的字段
            FieldInfo field = type.GetField(eventName, bindingFlags);

            if (field != null)
            {
                // 获取事件对象的值
                object value = field.GetValue(target);

                // 如果事件对象不为null，则移除所有事件订阅者
                if (value != null && value is Delegate)
                {
                    field.SetValue(target, null);
                }
            }
        }
    }
}
