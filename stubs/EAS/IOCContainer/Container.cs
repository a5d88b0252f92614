// 替身(stand-in)：EAS.IOCContainer 的IOC容器，按本项目的调用方编写；组件由配置文件中的类型与属性(值或引用)创建。
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;

namespace EAS.IOCContainer
{
    /// <summary>
    /// IOC容器：&lt;object name="…" type="…"&gt;&lt;property name="…" value="…" 或 ref="…"/&gt;&lt;/object&gt;
    /// </summary>
    public class Container
    {
        private readonly Dictionary<string, XElement> definitions = new Dictionary<string, XElement>();
        private readonly Dictionary<string, object> instances = new Dictionary<string, object>();

        /// <summary>
        /// 构造函数：读取配置文件
        /// </summary>
        public Container(string fileName)
        {
            foreach (XElement definition in XDocument.Load(fileName).Root.Elements("object"))
                definitions[(string)definition.Attribute("name")] = definition;
        }

        /// <summary>
        /// 取得名为name的组件(每个名称一个实例)；未配置时返回null
        /// </summary>
        public object GetComponentInstance(string name)
        {
            object instance;
            if (instances.TryGetValue(name, out instance))
                return instance;
            XElement definition;
            if (!definitions.TryGetValue(name, out definition))
                return null;

            instance = Activator.CreateInstance(Type.GetType((string)definition.Attribute("type"), true));
            foreach (XElement property in definition.Elements("property"))
            {
                PropertyInfo info = instance.GetType().GetProperty((string)property.Attribute("name"));
                string reference = (string)property.Attribute("ref");
                object value = reference != null
                    ? GetComponentInstance(reference)
                    : Convert.ChangeType((string)property.Attribute("value"), info.PropertyType);
                info.SetValue(instance, value);
            }
            instances[name] = instance;
            return instance;
        }
    }
}
