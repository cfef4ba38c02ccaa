/*
 * Base for jobs that get the main form and run via Run.
 */
namespace ADGoMaster
{
    abstract class Work_net
    {
        protected Form1 _form1;

        public Work_net(Form1 _form1)
        {
            this._form1 = _form1;
        }

        public abstract void Run();
    }
}
