namespace Infrastructure.Server.Common
{
    public interface IParallelTaskManager<out T>
	    {
		    void Start();
		    T GetResult();
	    }
}
