/*
 * Sends one request naming an operation id, signed together with the Id, and repeats the same
 * request up to twice more if the call throws.
 */
using System;
namespace Exchanger.Interfaces;

[System.Diagnostics.DebuggerNonUserCode]
sealed class I5 : Base.I
{
    public I5(IInitializer initializer)
        : base(initializer)
    {
    }

    public void Send(int operid)
    {
        const string QUESTION = "<wm.exchanger.request><wmid></wmid><signstr></signstr><operid></operid></wm.exchanger.request>";
        XmlParser p = new XmlParser(QUESTION);

        p["wmid"] = Id.ToString();
        p["signstr"] = this.GetSign(this.Id, operid);
        p["operid"] = operid.ToString();

        // Up to three attempts are made; an exception from the third propagates to the caller.
        try
        {
            base.GetAnswer(p, true);
        }
        catch (Exception)
        {
            try
            {
                base.GetAnswer(p, true);
            }
            catch (Exception)
            {
                base.GetAnswer(p, true);
            }
        }
    }

    private const string URI_CLASSIC = "https://wm.exchanger.ru/asp/XMLTransDel.asp";

    /// <summary>
    /// Each read builds a new Uri from the fixed endpoint.
    /// </summary>
    protected override Uri IUri
    {
        get
        {
            return new Uri(URI_CLASSIC);
        }
    }
}
