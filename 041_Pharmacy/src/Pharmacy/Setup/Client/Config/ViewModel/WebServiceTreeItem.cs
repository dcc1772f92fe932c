/*
 * Checks whether a web service answers with a WSDL document that names this service, and shows the
 * result as a status image and tooltip. Setting the item to checked starts a background task on
 * the supplied task factory, which requests the service URI with "?Wsdl" appended. A continuation
 * then sets the image, tooltip and busy state from the task's outcome. Until a check finishes, the
 * item shows the question image.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Pharmacy.Setup.Client.Config.ViewModel
{
    public class WebServiceTreeItem: ValidateTreeItem
    {
        private readonly TaskFactory _taskFactory;

        private readonly Uri _webSvcUri;

        private const string UriImgQuestion = "/Pharmacy.Setup.Client.Config;component/Data/Question.png";
        private const string UriImgOk = "/Pharmacy.Setup.Client.Config;component/Data/Ok.png";
        private const string UriImgWarning = "/Pharmacy.Setup.Client.Config;component/Data/Warning.png";

        public WebServiceTreeItem(TaskFactory taskFactory, Uri webSvcUri)
        {
            _taskFactory = taskFactory;
            _webSvcUri = webSvcUri;

            // The last path segment without its extension becomes Name, e.g. ".../Orders.svc"
            // gives "Orders"; the WSDL check later compares this against the document's name
            // attribute.
            Name = Path.GetFileNameWithoutExtension(webSvcUri.AbsolutePath);
            UriStatusImg = UriImgQuestion;
        }

        public override bool IsChecked
        {
            get => base.IsChecked;
            set
            {
                base.IsChecked = value;
                // Only setting the item to checked starts a check, and each such set starts a new
                // one; unchecking just updates the base state.
                if (!IsChecked)
                    return;

                IsBusy = true;
                BusyMessage = $"Checking {Name} connectivity ...";
                _taskFactory.StartNew(() => CheckForServiceConnectivity(_webSvcUri)).ContinueWith(
                                      t =>
                                      {
                                          // A faulted task, such as one whose request or XML
                                          // parsing threw, lands here, so t.Result is read only
                                          // when no inner exception was recorded.
                                          if (t.Exception != null && t.Exception.InnerException != null)
                                          {
                                              UriStatusImg = UriImgWarning;
                                              ToolTip = $"{t.Exception.InnerException.GetType()}: {t.Exception.InnerException.Message}";
                                          }
                                          else if (t.Result)
                                          {
                                              UriStatusImg = UriImgOk;
                                              ToolTip = $"Service is up and running";
                                          }
                                          else
                                          {
                                              UriStatusImg = UriImgWarning;
                                              ToolTip = $"Service is not accessible";
                                          }
                                          // Busy state is cleared on every branch, after the image
                                          // and tooltip are set.
                                          IsBusy = false;
                                          BusyMessage = null;
                                      });
            }
        }

        private bool CheckForServiceConnectivity(Uri svcUri)
        {
            var request = WebRequest.Create(svcUri + "?Wsdl");

            var resultOk = false;
            var response = (HttpWebResponse)request.GetResponse();
            var dataStream = response.GetResponseStream();
            if (dataStream != null)
            {
                using (var reader = new StreamReader(dataStream))
                {
                    var result = XDocument.Parse(reader.ReadToEnd());
                    // A match needs three things: a root element in the WSDL namespace, a first
                    // attribute called "name", and that attribute's value equal to Name ignoring
                    // case. For example, a root of definitions name="Orders" matches the Name
                    // "Orders".
                    resultOk = result.Root != null && 
                               result.Root.Name.NamespaceName.Equals("http://schemas.xmlsoap.org/wsdl/", StringComparison.InvariantCultureIgnoreCase) &&
                               result.Root.FirstAttribute.Name.LocalName.Equals("name", StringComparison.InvariantCultureIgnoreCase) &&
                               result.Root.FirstAttribute.Value.Equals(Name, StringComparison.InvariantCultureIgnoreCase);
                }
            }
            // Clean up the streams.
            response.Close();

            return resultOk;
        }
    }
}
