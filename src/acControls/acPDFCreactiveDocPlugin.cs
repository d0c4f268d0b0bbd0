using System.Windows.Forms;

namespace Cyritra.acControls
{
	/// <summary>
	/// Default plug-in that needs no panels and does nothing. Subclasses override the hooks they
	/// need.
	/// </summary>
	public class acPDFCreactiveDocPlugin : IacPDFCreactiveDocPlugin
    {
        protected string m_title = "";
        protected acPDFCreactiveDocPanelType m_panelsNeeded = acPDFCreactiveDocPanelType.None;
        
		protected acPDFCreactiveDocPanel m_horizontalPanel;
		protected acPDFCreactiveDocPanel m_verticalPanel;
        
        protected AxACPDFCREACTIVEX.AxPDFCreactiveX m_pdf;


        public virtual acPDFCreactiveDocPanelType PanelsNeeded
        {
            get { return m_panelsNeeded; }
        }

        public virtual acPDFCreactiveDocPanel HorizontalPanel
        {
			get { return m_horizontalPanel; }
			set { m_horizontalPanel = value; }
        }

        public virtual acPDFCreactiveDocPanel VerticalPanel
        {
			get { return m_verticalPanel; }
			set { m_verticalPanel = value; }
        }

		public virtual string Title
		{
			get { return m_title; }
		}
		
		/// <summary>Assigns the panels given by the host and lets the plugin fill them through OnSetPanels.</summary>
		public virtual void SetPanels(acPDFCreactiveDocPanel horizontalPanel, acPDFCreactiveDocPanel verticalPanel)
		{
			m_horizontalPanel = horizontalPanel;
			m_verticalPanel = verticalPanel;

			OnSetPanels();
		}

		/// <summary>
		/// Hook for subclasses to fill the assigned panels. It does nothing by default.
		/// </summary>
		protected virtual void OnSetPanels()
		{
		}

        public virtual AxACPDFCREACTIVEX.AxPDFCreactiveX PDF
        {
			get { return m_pdf; }
			set { m_pdf = value; }
        }

        public virtual void Reset() { }
        
        /// <summary>
        /// Notify the plugin that the filename for the viewer has changed. For plugins that refer to the file name as the base for other purposes.
        /// </summary>
        /// <param name="currentFileName">The new filename for the acPDfCreactive</param>
        public virtual void NotifyCurrentFileNameChanged(string currentFileName)
        {}

        /// <summary>
        /// Notify the plugin that the OpenDoc method is about to be called. When false is returned the function is terminated.
        /// </summary>
        public virtual bool NotifyOpenDocPre()
        {
            return true;
        }
        /// <summary>
        /// Notify the plugin that the OpenDoc method has been called.
        /// </summary>
        public virtual void NotifyOpenDocPost()
        {
        }
        /// <summary>
        /// Notify the plugin that the acPDFCreactiveDoc application is about to terminate. For any preliminary closing activities the application or plugin need to perform
        /// </summary>
        public virtual bool NotifyAppClosingPre()
        {
            return true;
        }
	}
}
