/*
 * Sends a signed request naming two exchange query ids to a fixed address and requires a zero
 * retval in the reply. The same request, signature included, is sent up to three times; only the
 * third failure reaches the caller, and the reply content is otherwise discarded.
 */
using System;
using Exchanger.BO;
using Exchanger.Interfaces.Base;

namespace Exchanger.Interfaces
{
    [System.Diagnostics.DebuggerNonUserCode]
    internal sealed class I9 : I
    {
        private const string URI_CLASSIC = "https://wm.exchanger.ru/asp/XMLQrFromTrIns.asp";

        private const string QUESTION =
            "<wm.exchanger.request>" +
                "<wmid></wmid>" + //WMID пользователя
                "<signstr></signstr>" + // Подпись своих данных
                "<isxtrid></isxtrid>" + // ID заявки на обмен
                "<desttrid></desttrid>" + // ID заявки на обмен
            "</wm.exchanger.request>";

        protected override Uri IUri { get { return new Uri(URI_CLASSIC); } }

        public I9(IInitializer initializer)
            : base(initializer)
        {
        }
        
        public void Send(int isxtrid, int desttrid)
        {
            var question = new XmlParser(QUESTION);
            question["wmid"] = Id.ToString();
            // The signature is computed over the WMID followed by both ids, in the order they
            // appear in the request.
            question["signstr"] = GetSign(Id, isxtrid, desttrid);
            question["isxtrid"] = isxtrid.ToString();
            question["desttrid"] = desttrid.ToString();
            try
            {
                GetAnswer(question, true);
            }
            catch (Exception)
            {
                try
                {
                    GetAnswer(question, true);
                }
                catch (Exception)
                {
                    GetAnswer(question, true);
                }
            }
        }
    }
}
