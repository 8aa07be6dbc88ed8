/*
 * Contract for submitting a job with parameters and a header, and restarting one by id.
 */
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.MasterProxy;
namespace SelvaVex.Director.Client.CustomControls
{
	public interface ISubmitter
	{
		IJobInstance SubmitJob(JobParameters.JobParameters jobPrm, string header);

		void RestartJob(int jobId);
	}
}
