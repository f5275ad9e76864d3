/*
 * Makes every endpoint of a WCF service return its errors as readable faults with HTTP status 200.
 * The service attribute adds an endpoint behavior to each endpoint. That behavior registers a
 * message inspector and an error handler. When an operation throws, ProvideFault turns the
 * exception into a modException fault contract, may log it, and can replace its heading with one
 * naming the failed operation. BeforeSendReply then sets the status of every fault reply to 200,
 * so the client can read the fault body instead of getting only an error status.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Net;
using System.IO;
using System.Web;
using System.Web.Hosting;
using CYLEDOR.Web.Error;
using System.Reflection;
using Model;
using Model.Settings;
using Model.User;

namespace CYLEDOR.Web.Services
{
    /// <summary>
    /// Applied as an attribute on a service class; only ApplyDispatchBehavior does any work, and
    /// the other hooks are empty.
    /// </summary>
    public class SilverlightFaultBehavior : Attribute, IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
           Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // Each endpoint gets its own new endpoint behavior instance.
            foreach (ServiceEndpoint endpoint in serviceDescription.Endpoints)
            {
                endpoint.Behaviors.Add(new SilverlightFaultEndpointBehavior());
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        class SilverlightFaultEndpointBehavior : IEndpointBehavior
        {

            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
            {
            }

            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
            {
            }

            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            {
                // The inspector runs on every reply, including faults built by the error handler
                // added next, so handled exceptions also get the 200 status.
                endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new SilverlightFaultMessageInspector());
                endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new ErrorHandler());
            }

            public void Validate(ServiceEndpoint endpoint)
            {
            }

            class SilverlightFaultMessageInspector : IDispatchMessageInspector
            {
                public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
                {
                    // A host without ASP.NET compatibility leaves the operation without HttpContext.Current.
                    if (HttpContext.Current == null)
                        HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));
                    // No correlation state is needed, because BeforeSendReply ignores it.
                    return null;
                }

                public void BeforeSendReply(ref Message reply, object correlationState)
                {
                    // Reply is checked for null before reading IsFault, and replies that are not
                    // faults are left unchanged.
                    if (reply != null)
                    {
                        if (reply.IsFault)
                        {
                            HttpResponseMessageProperty property =
                                new HttpResponseMessageProperty();
                            property.StatusCode = HttpStatusCode.OK;
                            // This assignment replaces any HTTP response property already on the
                            // reply.
                            reply.Properties[HttpResponseMessageProperty.Name] = property;
                        }
                    }
                }
            }
        }

        public class ErrorHandler : IErrorHandler
        {
            public bool HandleError(Exception error)
            {

               // Returning true tells WCF the error was handled, so the session and instance
               // context are not aborted.
               return true;
            }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                Model.modException exObj = null;

                // The user object is used here only to supply the login name for the error log.
                var objUser = AppUser.GetUserObj();

                var selvotecEx = error as CustomException;

              
                    try
                    {
                        // Exceptions that are not CustomException are wrapped, so the code below
                        // always has a FaultContract to read.
                        if (selvotecEx == null)
                        {
                            selvotecEx = new CustomException(error);

                        }

                        exObj = selvotecEx.FaultContract;


                        // Replace the default header with a message naming the operation that failed.

                        if (exObj.Header == "Default" || exObj.ExceptionType == ExceptionType.Application)
                        {
                            // Application errors always get the operation heading, even when they
                            // have a custom header.
                            exObj.Header = GetCustomErrorString();
                        }

                        //Logging error to file and show appropriate error message at User Interface.

                        if (exObj.ExceptionType == ExceptionType.Application ||
                            exObj.ExceptionType == ExceptionType.SqlError)
                        {
                            if (!(selvotecEx.FaultContract.ExceptionType == ExceptionType.SELVOTECException))
                            {
                                // SQL and application errors are written to the log under the
                                // current login name before the heading is replaced.
                                SELVOTECException.WriteErrorLog(error, objUser.LoginName);
                            }
                            exObj.Header = GetCustomErrorString();

                        }

                    }
                    catch (Exception ex)
                    {
                        // If wrapping, logging or the heading lookup throws, the warning goes back to the
                        // client in LogError; the exception's text does not.
                        exObj.LogError = string.Format("-*-*-*-*-*-WARNING-*-*-*-*-*-{0}" +
                            "CANNOT CREATE LOG FILE.PLZ CHECK SERVER PERMISSION SETTINGS" +
                            "{1}", Environment.NewLine, Environment.NewLine);
                    }

                    // The fault detail is the modException contract, which may carry the log
                    // warning set in the catch block.
                    var faultEx = new FaultException<modException>(exObj);

                    var msgFlt = faultEx.CreateMessageFault();

                    // The fault message uses the message version WCF passed in and the action
                    // taken from the FaultException.
                    fault = Message.CreateMessage(version, msgFlt, faultEx.Action);

            }

            /// <summary>
            /// We are Creating Custom Error String Where we specify method name from where Actual issues got Raised.
            /// </summary>

            private string GetCustomErrorString()
            {
                var strError = string.Empty;

                // The heading comes from the current request, so this only works while an
                // operation context exists.
                var action = OperationContext.Current.IncomingMessageHeaders.Action;

                // The action is cut after its last slash, so ".../IService/GetData" gives
                // "GetData". With no slash, LastIndexOf returns -1, and -1 + 1 = 0 keeps the whole
                // action.
                var strAction = action.Substring(action.LastIndexOf("/", StringComparison.OrdinalIgnoreCase) + 1);

                var serviceType = OperationContext.Current.Host.Description.ServiceType;

                // The method is looked up by name on the service type, not on the contract
                // interface.
                var mi = serviceType.GetMethod(strAction);

                // Only ErrorHelper attributes declared directly on the method are read, because
                // inherited ones are skipped.
                var attribute =
                   (ErrorHelper)(from a in mi.GetCustomAttributes(typeof(ErrorHelper), false)
                                 select a).SingleOrDefault();

                if (attribute == null)
                {
                    strError = "Error in Function : " + strAction;
                }
                else
                {
                    // A blank or whitespace ErrorMessage falls back to the generic heading, just
                    // like a missing attribute.
                    if (string.IsNullOrWhiteSpace(attribute.ErrorMessage))
                        strError = "Error in Function : " + strAction;
                    else strError = attribute.ErrorMessage;

                }

                return strError;
            }
        }
    }
}
