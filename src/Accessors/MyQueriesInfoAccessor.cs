/*
 * Holds the in-memory list of per-query settings (rates, optional automatic-mode parameters and
 * totals) and moves it to and from the queriesInfo XML element of the settings document.
 * Deserialize replaces the whole list from the query child nodes, and Serialize rewrites the
 * target element from the list. QueriesInfo, GetQuery and Set read or replace entries by Id. Every
 * public member that touches the list takes the one static lock, and the private remove relies on
 * its caller already holding it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Exchanger.BO;


namespace Exchanger.Accessors
{
    /// <summary>
    /// Класс доступа к коллекции информации запросов и операций с этой коллекцией.
    /// </summary>
    internal sealed class MyQueriesInfoAccessor
    {
        /// <summary>
        /// Static, so one lock is shared by every instance in the process; two accessors block each
        /// other even though each owns its own list.
        /// </summary>
        private static readonly object point = new object();
        /// <summary>
        /// Entries keep insertion order. Set leaves at most one entry per Id, but Deserialize adds
        /// whatever the XML holds, so duplicate Ids read from a file stay until Set is called for
        /// that Id.
        /// </summary>
        private readonly List<MyQueryInfo> _queriesInfo = new List<MyQueryInfo>();

        /// <summary>
        /// Возвращает копию коллекции входящей информации запросов.
        /// </summary>
        public MyQueryInfo[] QueriesInfo
        {
            get
            {
                MyQueryInfo[] result;
                lock (point)
                {
                    // The array is sized and filled under the lock so a concurrent Set cannot
                    // change Count between the two steps. The elements are the same MyQueryInfo
                    // objects as in the list, so changing one through the array changes the stored
                    // entry.
                    result = new MyQueryInfo[_queriesInfo.Count];
                    _queriesInfo.CopyTo(result);
                }
                return result;
            }
        }

        /// <summary>
        /// Десериализует входящую информацию запросов.
        /// <para>
        /// Этот метод очищает ранее загруженные данные.
        /// </para>
        /// </summary>
        /// <param name="node">Xml-узел с информацией.</param>
        public void Deserialize(XmlNode node)
        {
            if (node == null) throw new ArgumentNullException("node");

            lock (point)
            {
                // Clearing comes before any parsing, so an exception from a later node leaves the
                // list holding only the entries read before that node.
                _queriesInfo.Clear();
                var queriesNodes = node.SelectNodes("query");

                // With no query children the result is an empty list, not the previous contents.
                if (queriesNodes == null) return;

                foreach (XmlNode queryNode in queriesNodes)
                {
                    // id, rate, oppositeRate and automat are read for every node; if one is
                    // absent, Attributes[...] returns null and the .Value access throws.
                    var id = int.Parse(queryNode.Attributes["id"].Value, CultureInfo.InvariantCulture);
                    var rate = RateType.Parse(queryNode.Attributes["rate"].Value);
                    var oppRate = RateType.Parse(queryNode.Attributes["oppositeRate"].Value);
                    var automat = bool.Parse(queryNode.Attributes["automat"].Value);

                    MyQueryInfo queryInfo;
                    // The automatic-mode attributes are read only when automat is true. For a
                    // non-automatic entry they are ignored, even though Serialize writes them for
                    // every entry.
                    if (automat)
                    {
                        var automatRate = RateType.Parse(queryNode.Attributes["automatRate"].Value);
                        var automatDeviation = RateType.Parse(queryNode.Attributes["automatDeviation"].Value);
                        var ignoreAmount = AmountType.Parse(queryNode.Attributes["ignoreAmount"].Value);
                        queryInfo = new MyQueryInfo(id, rate, oppRate, automatRate, automatDeviation, ignoreAmount);
                        var setTotal = false;
                        var attribute = queryNode.Attributes["setTotal"];
                        // setTotal is optional: a missing or empty attribute means false, and
                        // totalAmount is only needed when setTotal parses as true.
                        if (attribute != null && !string.IsNullOrEmpty(attribute.Value))
                        {
                            setTotal = bool.Parse(attribute.Value);
                        }
                        if (setTotal)
                        {
                            var amount = AmountType.Parse(queryNode.Attributes["totalAmount"].Value);
                            queryInfo.SetTotal = true;
                            queryInfo.TotalAmount = amount;
                        }
                    }
                    else
                    {
                        queryInfo = new MyQueryInfo(id, rate, oppRate);
                    }
                    _queriesInfo.Add(queryInfo);
                }
            }
        }

        /// <summary>
        /// Сериализует входящую информацию запросов.
        /// </summary>
        /// <param name="xmlDocument">Документ, в котором будет находиться сериализованная информация.</param>
        public void Serialize(XmlDocument xmlDocument)
        {
            if (xmlDocument == null || xmlDocument.DocumentElement == null) throw new ArgumentNullException("xmlDocument");

            lock (point)
            {
                // The queriesInfo element is looked up directly under the root, which is where
                // Create places it.
                XmlNode node = xmlDocument.DocumentElement.SelectSingleNode("queriesInfo");
                // RemoveAll drops the element's existing children and attributes, so the list
                // written below fully replaces what the file held, and an entry removed from the
                // list disappears from the file.
                node.RemoveAll();
                foreach (var queryInfo in _queriesInfo)
                {
                    XmlElement xQuery = xmlDocument.CreateElement("query");
                    XmlAttribute aId = xmlDocument.CreateAttribute("id");
                    XmlAttribute aRate = xmlDocument.CreateAttribute("rate");
                    XmlAttribute aOppRate = xmlDocument.CreateAttribute("oppositeRate");
                    XmlAttribute aAutomat = xmlDocument.CreateAttribute("automat");
                    XmlAttribute aAutomatRate = xmlDocument.CreateAttribute("automatRate");
                    XmlAttribute aAutomatDeviation = xmlDocument.CreateAttribute("automatDeviation");
                    XmlAttribute aIgnoreAmount = xmlDocument.CreateAttribute("ignoreAmount");
                    XmlAttribute aSetTotal = xmlDocument.CreateAttribute("setTotal");
                    XmlAttribute aTotalAmount = xmlDocument.CreateAttribute("totalAmount");
                    aId.Value = queryInfo.Id.ToString(CultureInfo.InvariantCulture.NumberFormat);
                    aRate.Value = queryInfo.Rate.ToString();
                    aOppRate.Value = queryInfo.OppositeRate.ToString();
                    // bool.ToString gives True or False, which bool.Parse in Deserialize reads
                    // back; like the other attributes, it is written whether or not the entry is
                    // automatic.
                    aAutomat.Value = queryInfo.Automat.ToString();
                    aAutomatRate.Value = queryInfo.AutomatRate.ToString();
                    aAutomatDeviation.Value = queryInfo.AutomatDeviation.ToString();
                    aIgnoreAmount.Value = queryInfo.IgnoreAmount.ToString();
                    aSetTotal.Value = queryInfo.SetTotal.ToString(CultureInfo.InvariantCulture);
                    aTotalAmount.Value = queryInfo.TotalAmount.ToString();

                    xQuery.Attributes.Append(aId);
                    xQuery.Attributes.Append(aRate);
                    xQuery.Attributes.Append(aOppRate);
                    xQuery.Attributes.Append(aAutomat);
                    xQuery.Attributes.Append(aAutomatRate);
                    xQuery.Attributes.Append(aAutomatDeviation);
                    xQuery.Attributes.Append(aIgnoreAmount);
                    xQuery.Attributes.Append(aSetTotal);
                    xQuery.Attributes.Append(aTotalAmount);
                    node.AppendChild(xQuery);
                }
            }
        }

        /// <summary>
        /// Возвращает информацию заявки с заданным ID
        /// </summary>
        /// <param name="id">ID заявки</param>
        /// <returns>Информация заявки или null, если такого ID не существует.</returns>
        public MyQueryInfo GetQuery(int id)
        {
            // Linear search that returns the first entry with a matching Id, or null. The returned
            // object is the stored instance, not a copy, and the caller uses it after the lock is
            // released.
            lock (point)
            {
                foreach (var queryInfo in _queriesInfo)
                {
                    if (id == queryInfo.Id)
                    {
                        return queryInfo;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Задаёт информацию для заявки, ID которого совпадает с ID заявки данного экземпляра.
        /// </summary>
        /// <param name="queryInfo">Информация о заявке.</param>
        public void Set(MyQueryInfo queryInfo)
        {
            // Takes the same lock as the other methods, so no one reads the list while it changes.
            lock (point)
            {
                while (remove(queryInfo.Id)) ;
                // Added only after every same-Id entry is removed, so the new entry goes to the
                // end of the list and its Id maps to one entry from then on. A null queryInfo
                // fails at queryInfo.Id before the list changes.
                _queriesInfo.Add(queryInfo);
            }
        }

        /// <summary>
        /// Удаляет информацию о заявке с заданным ID.
        /// </summary>
        /// <param name="id">ID заявки.</param>
        /// <returns>true, если удаление произошло успешно и false в противном случае.</returns>
        private bool remove(int id)
        {
            // Called only from Set inside the lock, so it takes none itself. Each call removes one
            // match and returns true, and Set loops until it returns false.
            MyQueryInfo found = null;
            for (int i = 0; i < _queriesInfo.Count; i++)
            {
                if (id == _queriesInfo[i].Id)
                {
                    found = _queriesInfo[i];
                    break;
                }
            }

            if (found != null)
            {
                _queriesInfo.Remove(found);
                return true;
            }
            return false;
        }
    }
}
