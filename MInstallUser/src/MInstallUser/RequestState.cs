/*
 * Holds a WebRequest together with a name, both of which can be replaced after construction
 * through their properties.
 */
using System.Net;

namespace MInstallUser
{
    public class RequestState
    {
        private WebRequest _request;
        private string _name;

        public RequestState(WebRequest req, string name)
        {
            _request = req;
            _name = name;
        }
        public WebRequest Request
        {
            get { return _request; }
            set { _request = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
