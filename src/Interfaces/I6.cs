/*
 * Sends one request to the exchange's XML interface. It fills the request template with the
 * identifier and a signature over the identifier, operid, curstype and cursamount, adds those
 * three values, and posts the request through GetAnswer. The two-argument Send passes curstype 0.
 * operid and curstype are written with invariant-culture digits, so the text does not depend on
 * the machine's locale.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using Exchanger.BO;
using Exchanger.Interfaces.Base;

namespace Exchanger.Interfaces
{
    [DebuggerNonUserCode]
    internal sealed class I6 : I
    {
        #region fields

        private const string URI_CLASSIC = "https://wm.exchanger.ru/asp/XMLTransIzm.asp";

        private const string QUESTION = "<wm.exchanger.request><wmid></wmid><signstr></signstr><operid></operid><curstype></curstype><cursamount></cursamount></wm.exchanger.request>";

        protected override Uri IUri
        {
            get
            {
                return new Uri( URI_CLASSIC );
            }
        }

        #endregion

        #region methods

        public I6( IInitializer initializer )
            : base( initializer )
        {
        }

        public void Send( int operid , RateType cursamount )
        {
            this.Send( operid , cursamount , 0 );
        }

        public void Send( int operid , RateType cursamount , int curstype )
        {
            I.XmlParser parser = new XmlParser( QUESTION );
            parser[ "wmid" ] = this.Id.ToString( );
            parser[ "signstr" ] = this.GetSign( this.Id , operid , curstype , cursamount );
            parser[ "operid" ] = operid.ToString( CultureInfo.InvariantCulture.NumberFormat );
            parser[ "curstype" ] = curstype.ToString( CultureInfo.InvariantCulture.NumberFormat );
            parser[ "cursamount" ] = cursamount.ToString( );

            // GetAnswer is tried up to three times with the same parser; the first two failures
            // are swallowed and the third propagates to the caller.
            try
            {
                this.GetAnswer( parser , true );
            }
            catch ( Exception )
            {
                try
                {
                    this.GetAnswer( parser , true );
                }
                catch ( Exception )
                {
                    this.GetAnswer( parser , true );
                }
            }
        }

        #endregion
    }
}
