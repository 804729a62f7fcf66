/*
 * Base for request classes that post an XML document to a fixed address and read the XML reply. A
 * subclass supplies IUri, builds its request with XmlParser and fills values through the indexer.
 * It then calls GetAnswer, which sends the request through Transmitter, parses the reply and, when
 * asked, checks its retval. Identity and signatures come from an IInitializer given to the
 * constructor; without one, Id and GetSign throw NotSupportedException.
 */
using System;
using System.Text;
using System.Xml;
using Exchanger.BO;
using Exchanger.HTTP;
using Exchanger.Interfaces.Exceptions;

namespace Exchanger.Interfaces.Base
{
    [System.Diagnostics.DebuggerNonUserCode]
    internal abstract class I
    {
        protected class XmlParser
        {
            /// <summary>
            /// With no resolver set, loading resolves no external resources such as DTDs or
            /// external entities.
            /// </summary>
            private readonly XmlDocument _document = new XmlDocument { XmlResolver = null };

            public XmlParser(string xml)
            {
                if (string.IsNullOrEmpty(xml))
                {
                    throw new ArgumentNullException("xml");
                }
                _document.LoadXml(xml);
            }

            /// <summary>
            /// Both accessors evaluate the XPath relative to the root element. The getter returns
            /// the first match's inner text, or null when there is no root or no match. The setter
            /// requires the node to exist already, so request templates must contain every element
            /// that will be filled.
            /// </summary>
            public string this[string xPath]
            {
                get
                {
                    if (string.IsNullOrEmpty(xPath))
                    {
                        throw new ArgumentNullException("xPath");
                    }
                    var root = _document.DocumentElement;
                    if (root == null)
                    {
                        return null;
                    }
                    var node = root.SelectSingleNode(xPath);
                    return node != null ? node.InnerText : null;
                }

                set
                {
                    if (string.IsNullOrEmpty(xPath))
                    {
                        throw new ArgumentNullException("xPath");
                    }
                    var root = _document.DocumentElement;
                    if (root == null)
                    {
                        throw new InvalidOperationException("null == element");
                    }
                    var node = root.SelectSingleNode(xPath);
                    if (node == null)
                    {
                        throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "null == node (xPath = {0})", xPath));
                    }
                    node.InnerText = value;
                }
            }

            /// <summary>
            /// Unlike the indexer, returns the node's Value rather than its inner text; an
            /// element's Value is null, so this yields text only for paths that select an attribute
            /// or text node.
            /// </summary>
            public string GetValue(string xPath)
            {
                if (string.IsNullOrEmpty(xPath))
                {
                    throw new ArgumentNullException("xPath");
                }
                var root = _document.DocumentElement;
                if (root == null)
                {
                    return null;
                }
                var node = root.SelectSingleNode(xPath);
                if (node == null)
                {
                    return null;
                }
                return node.Value;
            }

            public XmlNodeList GetNodeList(string xPath)
            {
                if (string.IsNullOrEmpty(xPath))
                {
                    throw new ArgumentNullException("xPath");
                }
                var root = _document.DocumentElement;
                if (root == null)
                {
                    return null;
                }
                // SelectNodes gives an empty list when nothing matches; null comes back only when
                // the document has no root.
                return root.SelectNodes(xPath);
            }

            /// <summary>
            /// Throws ExchangerException unless the reply has a root with an integer retval of 0.
            /// Structural problems use the local codes -1000, -1001 and -1002; a non-zero retval is
            /// passed through as the code.
            /// </summary>
            public void InspectAnswer()
            {
                XmlElement root = _document.DocumentElement;
                if (root == null)
                {
                    throw new ExchangerException(-1000, "Ошибка при проверке ответа: отсутствует тело документа.");
                }
                var retvalNode = root.SelectSingleNode("retval");
                if (retvalNode == null)
                {
                    throw new ExchangerException(-1001, string.Format("{0} {1}", "Ошибка при проверке ответа: отсутствует узел retval.", root.InnerXml));
                }
                int retval;
                if (!int.TryParse(retvalNode.InnerText, out retval))
                {
                    throw new ExchangerException(-1002, string.Format("{0} {1}", "Ошибка при проверке ответа: retval не является целым числом.", root.InnerXml));
                }
                if (0 != retval)
                {
                    var retdescNode = root.SelectSingleNode("retdesc");
                    if (retdescNode == null || string.IsNullOrEmpty(retdescNode.InnerText))
                    {
                        throw new ExchangerException(retval, string.Format("{0} {1}", 
                            "Ошибка при проверке ответа! Описание ошибки сервером не передано.", root.InnerXml));
                    }
                    // The server's retdesc text is used as the format string, so a {0} in it is
                    // replaced by the reply's inner XML; otherwise the message is the description
                    // alone.
                    throw new ExchangerException(retval, string.Format(retdescNode.InnerText, root.InnerXml));
                }
            }

            public override string ToString()
            {
                return _document.OuterXml;
            }
        }

        public abstract class IInitializer
        {
            internal abstract WmId Id { get; }
            internal abstract string GetSign(params object[] args);
        }

        /// <summary>
        /// Null when built with the parameterless constructor, which is what makes Id and GetSign
        /// unavailable.
        /// </summary>
        private readonly IInitializer _initializer;

        protected I()
        {
            _initializer = null;
        }

        protected I(IInitializer initializer)
        {
            if (initializer == null)
            {
                throw new ArgumentNullException("initializer");
            }
            _initializer = initializer;
        }

        protected abstract Uri IUri { get; }

        public WmId Id
        {
            get
            {
                if (_initializer == null)
                {
                    throw new NotSupportedException();
                }
                return _initializer.Id;
            }
        }

        protected string GetSign(params object[] args)
        {
            if (_initializer == null)
            {
                throw new NotSupportedException();
            }
            return _initializer.GetSign(args);
        }

        protected XmlParser GetAnswer(XmlParser question, bool validate)
        {
            return GetAnswer(question, Encoding.UTF8, validate);
        }

        protected XmlParser GetAnswer(XmlParser question, Encoding encoding, bool validate)
        {
            // A null question sends null to Transmitter. The reply must be non-empty, because
            // XmlParser's constructor throws on an empty string, and validation runs only after
            // the reply has parsed.
            var answer = Transmitter.Send(IUri, null != question ? question.ToString() : null);
            var parser = new XmlParser(answer);
            if (validate)
            {
                parser.InspectAnswer();
            }
            return parser;
        }
    }
}
