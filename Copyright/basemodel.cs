/*
 * At the start of each request, this module builds a CommonContext so that its constructor stores
 * the start time in HttpContext.Items for later readers.
 */
using System; 
using System.Web; 
namespace Copyright
{
    class basemodel:IHttpModule
    {
        public void Dispose()
        {
             
        }

        public void Init(HttpApplication context)
        {
            context.BeginRequest += new EventHandler(context_BeginRequest); 
        }
        void context_BeginRequest(object sender, EventArgs e)
        {
            HttpApplication application = (HttpApplication)sender;
            HttpContext context = application.Context;
            // The object is dropped at once; only the start time it stored is kept.
            CommonContext commonContext = new CommonContext(context);

        }
    }
}
