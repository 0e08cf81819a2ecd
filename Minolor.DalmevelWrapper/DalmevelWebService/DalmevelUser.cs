using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Minolor.DalmevelWrapper.DalmevelWebService
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://portal.dalmevel.com/user/v1_1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class StartLectureModeRequest
    {

        private string conferenceIDField;

        private string moderatorPINField;

        /// <remarks/>
        public string conferenceID
        {
            get
            {
                return this.conferenceIDField;
            }
            set
            {
                this.conferenceIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string moderatorPIN
        {
            get
            {
                return this.moderatorPINField;
            }
            set
            {
                this.moderatorPINField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://portal.dalmevel.com/user/v1_1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class StopLectureModeRequest
    {

        private string conferenceIDField;

        private string moderatorPINField;

        /// <remarks/>
        public string conferenceID
        {
            get
            {
                return this.conferenceIDField;
            }
            set
            {
                this.conferenceIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string moderatorPIN
        {
            get
            {
                return this.moderatorPINField;
            }
            set
            {
                this.moderatorPINField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://portal.dalmevel.com/user/v1_1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DismissRaisedHandRequest
    {

        private string conferenceIDField;

        private string participantIDField;

        private string moderatorPINField;

        /// <remarks/>
        public string conferenceID
        {
            get
            {
                return this.conferenceIDField;
            }
            set
            {
                this.conferenceIDField = value;
            }
        }

        /// <remarks/>
        public string participantID
        {
            get
            {
                return this.participantIDField;
            }
            set
            {
                this.participantIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string moderatorPIN
        {
            get
            {
                return this.moderatorPINField;
            }
            set
            {
                this.moderatorPINField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://portal.dalmevel.com/user/v1_1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DismissAllRaisedHandRequest
    {

        private string conferenceIDField;

        private string moderatorPINField;

        /// <remarks/>
        public string conferenceID
        {
            get
            {
                return this.conferenceIDField;
            }
            set
            {
                this.conferenceIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string moderatorPIN
        {
            get
            {
                return this.moderatorPINField;
            }
            set
            {
                this.moderatorPINField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://portal.dalmevel.com/user/v1_1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetPresenterRequest
    {

        private string conferenceIDField;

        private string participantIDField;

        private string moderatorPINField;


        /// <remarks/>
        public string conferenceID
        {
            get
            {
                return this.conferenceIDField;
            }
            set
            {
                this.conferenceIDField = value;
            }
        }

        /// <remarks/>
        public string participantID
        {
            get
            {
                return this.participantIDField;
            }
            set
            {
                this.participantIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string moderatorPIN
        {
            get
            {
                return this.moderatorPINField;
            }
            set
            {
                this.moderatorPINField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://portal.dalmevel.com/user/v1_1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RemovePresenterRequest
    {

        private string conferenceIDField;

        private string participantIDField;

        private string moderatorPINField;

        /// <remarks/>
        public string conferenceID
        {
            get
            {
                return this.conferenceIDField;
            }
            set
            {
                this.conferenceIDField = value;
            }
        }

        /// <remarks/>
        public string participantID
        {
            get
            {
                return this.participantIDField;
            }
            set
            {
                this.participantIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string moderatorPIN
        {
            get
            {
                return this.moderatorPINField;
            }
            set
            {
                this.moderatorPINField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://portal.dalmevel.com/user/v1_1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDalmevelReplayLibraryResponse
    {

        private string authTokenField;

        private string dalmevelReplayLibraryUrlField;

        /// <remarks/>
        public string authToken
        {
            get
            {
                return this.authTokenField;
            }
            set
            {
                this.authTokenField = value;
            }
        }

        /// <remarks/>
        public string dalmevelReplayLibraryUrl
        {
            get
            {
                return this.dalmevelReplayLibraryUrlField;
            }
            set
            {
                this.dalmevelReplayLibraryUrlField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://portal.dalmevel.com/user/v1_1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class WhatIsMyIPAddressResponse
    {

        private string endpointExternalIPAddressField;

        /// <remarks/>
        public string endpointExternalIPAddress
        {
            get
            {
                return this.endpointExternalIPAddressField;
            }
            set
            {
                this.endpointExternalIPAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://portal.dalmevel.com/user/v1_1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetChangePasswordHtmlUrlWithTokenResponse
    {

        private string changePasswordHtmlUrlWithTokenField;

        /// <remarks/>
        public string changePasswordHtmlUrlWithToken
        {
            get
            {
                return this.changePasswordHtmlUrlWithTokenField;
            }
            set
            {
                this.changePasswordHtmlUrlWithTokenField = value;
            }
        }
    }
}
