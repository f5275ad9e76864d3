using System;
using System.ServiceModel.Configuration;

namespace CYLEDOR.Web.Services
{
    /// <summary>
    /// Lets web.config apply SilverlightFaultBehavior to every service (as silverlightFaults in its behavior).
    /// </summary>
    public class SilverlightFaultBehaviorElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(SilverlightFaultBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new SilverlightFaultBehavior();
        }
    }
}
