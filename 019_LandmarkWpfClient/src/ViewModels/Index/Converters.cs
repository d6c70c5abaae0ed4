/*
 * Value converters for index-field views, plus a WebClient that carries cookies between requests.
 * The converters pick a text colour from verify flags, decide whether a field may be edited in
 * verifying mode, and pull one piece out of a '|'-separated string. CookieAwareWebClient gives
 * each HTTP request one shared CookieContainer and, as its Referer, the address requested before
 * it.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Net;
using System.Globalization;
using System.Collections.Generic;
using Main = Landmark.Wpf.Client.Main;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities;
using System.Windows.Media;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    /// <summary>
    /// Text is black by default. Only an object whose exact type is IndexNameField or
    /// IndexDocLinkField turns blue when added after verify or red when deleted after verify, and
    /// in chronicle mode it stays black. The red check runs second, so red wins when both flags are
    /// set.
    /// </summary>
    public class AddedOrDeletedAfterVerifyToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            SolidColorBrush brush = new SolidColorBrush(Colors.Black);

            if (value.GetType() == typeof(IndexNameField))
            {
                var val = value as IndexNameField;
                if (val != null && !Main.InChronicleMode)
                {
                    if (val.AddedAfterVerify)
                    {
                        brush = new SolidColorBrush(Colors.Blue);
                    }
                    if (val.DeletedAfterVerify)
                    {
                        brush = new SolidColorBrush(Colors.Red);
                    }
                }
            }
            else if (value.GetType() == typeof(IndexDocLinkField))
            {
                var val = value as IndexDocLinkField;
                if (val != null && !Main.InChronicleMode)
                {
                    if (val.AddedAfterVerify)
                    {
                        brush = new SolidColorBrush(Colors.Blue);
                    }
                    if (val.DeletedAfterVerify)
                    {
                        brush = new SolidColorBrush(Colors.Red);
                    }
                }
            }


            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ReadOnlyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var idx = value as ViewModelIndexFields;
            var param = parameter as string;
            var field = idx.AllDocFields.FirstOrDefault(
                x => x.FieldName == param && x.DocumentTypeId == idx.Doc.DocumentTypeID);

            // True means the field may be edited. The view model must be enabled, and in verifying
            // mode a field of the current document type with VerifyReadOnly set makes the result
            // false. When no field matches, the left side of the inner or is already true, so
            // field is never read while null.
            return idx.IsEnabled && (!(field != null && idx.VerifyingMode) || !field.VerifyReadOnly.GetValueOrDefault());
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }


    }

    /// <summary>
    /// The parameter has the form "index|fallback". For the value "a|b|c", the parameter "1|none"
    /// gives "b" and "5|none" gives "none". An index that does not parse counts as 0, and an empty
    /// parameter gives an empty string.
    /// </summary>
    public class CommandFieldConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var safeValue = "";

            var val = value as string;
            var param = parameter as string;

            if (!string.IsNullOrEmpty(param))
            {
                var vals = param.Split('|');
                var indexKey = vals[0];
                var option = vals[1];
                int index = 0;
                int.TryParse(indexKey, out index);

                if (!string.IsNullOrEmpty(val))
                {
                    var strList = val.Split('|');
                    if (strList.Length > index)
                        safeValue = strList[index];

                }
                safeValue = string.IsNullOrEmpty(safeValue) ? option : safeValue;
            }
            return safeValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }


    internal class CookieAwareWebClient : WebClient
    {
        private CookieContainer cc;
        private string lastPage;

        public CookieAwareWebClient(CookieContainer cookies)
        {
            this.cc = cookies;
        }

        /// <summary>
        /// Each HTTP request gets a fixed browser user-agent string, the shared cookie container
        /// and an X-Requested-With: XMLHttpRequest header. From the second call on, it also gets
        /// the previous address as Referer.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);

            if (request is HttpWebRequest)
            {
                HttpWebRequest httpRequest = (HttpWebRequest)request;

                httpRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.3; WOW64; Trident/7.0; rv:11.0) like Gecko";
                httpRequest.CookieContainer = cc;
                httpRequest.Headers.Add("X-Requested-With", "XMLHttpRequest");
                if (lastPage != null)
                    httpRequest.Referer = lastPage;
            }

            // lastPage is updated for every request, HTTP or not, so the next request's Referer is
            // whichever address was asked for last.
            lastPage = address.ToString();
            return request;
        }
    }
}
