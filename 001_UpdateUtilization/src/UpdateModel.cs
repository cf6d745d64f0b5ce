/*
 * Holds the filters for a batch metric update of job items and runs the update against a SQL
 * database through DatabaseUtilities. The constructor starts Connect when App stored a connection
 * argument; Connect registers it on a worker task and then loads the layout states. Changing
 * StartDate or SelectedState re-runs the matching query in count form, and that Count, together
 * with DateGood and SelectedState, decides CanProcess. Process runs the same query to fill
 * jobItemIDs, calls UpdateMetrics for each ID, reports Progress, and appends failures and a final
 * "Done." to Errors.
 */
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;

namespace UpdateUtilization
{
	public sealed class UpdateModel : BindableBase, IDisposable
	{
		private static bool? isInDesignMode;

		private string connectionName;
		private SlabsmithAPI.DatabaseUtilities databaseUtils;

		/// <summary>
		/// Computed once and cached: takes the designer default of IsInDesignModeProperty, and also
		/// counts a host process whose name starts with "devenv" as design mode.
		/// </summary>
		public static bool IsInDesignModeStatic
		{
			get
			{
				if (!isInDesignMode.HasValue)
				{
					isInDesignMode = (bool)DependencyPropertyDescriptor.FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(FrameworkElement)).Metadata.DefaultValue;

					if (!isInDesignMode.Value && System.Diagnostics.Process.GetCurrentProcess().ProcessName.StartsWith("devenv", StringComparison.Ordinal))
						isInDesignMode = true;
				}

				return isInDesignMode.Value;
			}
		}

		private DateTime startDate = DateTime.Now;
		public DateTime StartDate
		{
			get { return startDate; }
			set
			{
				// DateGood is only ever set true here, so after the first date change the date
				// filter stays on.
				if (SetProperty(ref startDate, value))
				{
					DateGood = true;
					UpdateCount();
				}
			}
		}

		public List<string> states = new List<string>();
		public List<string> States
		{
			get { return states; }
			private set { SetProperty(ref states, value); }
		}

		public int selectedState = -1;
		public int SelectedState
		{
			get { return selectedState; }
			set
			{
				// UpdateCount runs even when the index is unchanged.
				SetProperty(ref selectedState, value);
				UpdateCount();
			}
		}

		private bool dateGood;
		public bool DateGood
		{
			get { return dateGood; }
			private set { SetProperty(ref dateGood, value); }
		}

		private int count;
		public int Count
		{
			get { return count; }
			set
			{
				if (SetProperty(ref count, value))
					RaisePropertyChanged(nameof(CanProcess));
			}
		}

		private string errors = string.Empty;
		public string Errors
		{
			get { return errors; }
			set { SetProperty(ref errors, value); }
		}

		private bool processing;
		public bool Processing
		{
			get { return processing || IsInDesignModeStatic; }
			set
			{
				if (SetProperty(ref processing, value))
					RaisePropertyChanged(nameof(CanProcess));
			}
		}

		private int progress;
		public int Progress
		{
			get { return progress; }
			set { SetProperty(ref progress, value); }
		}

		private void UpdateCount()
		{
			// Skipped before the connection is registered, and during a run because FindLayouts
			// clears jobItemIDs, which Process is iterating.
			if (connectionName == null || processing)
				return;

			FindLayouts(true);
		}

		private List<Guid> jobItemIDs = new List<Guid>();

		/// <summary>
		/// Builds one query for both uses, so the count shown before a run matches the IDs Process
		/// later collects.
		/// </summary>
		private void FindLayouts(bool getCount)
		{
			jobItemIDs.Clear();

			using (SqlConnection connection = SlabsmithAPI.DatabaseUtilities.GetSqlConnection(connectionName))
			{
				connection.Open();

				using (SqlCommand command = connection.CreateCommand())
				{
					// With getCount the select becomes COUNT(DISTINCT(JobItemID)), read as a
					// single scalar; otherwise the distinct IDs come back as rows. The LEFT JOIN
					// keeps job items without audit rows, which can still match on CreationDate.
					string text =
						$"SELECT        {(getCount ? "COUNT(" : string.Empty)}DISTINCT(JobItemID){(getCount ? ")" : string.Empty)}\n" +
						$" FROM            JobItems LEFT JOIN\n" +
						$"\t\t\t\t\t\t\t\t\t\t\t\t Audit.JobItem ON JobItems.JobItemID = Audit.JobItem.JobItemUID\n";

					// Index 0 is the "<Any>" entry GetStates puts first and -1 means no selection,
					// so both leave the state filter off; index 2 filters on the second state
					// read.
					if (selectedState > 0)
					{
						text += " WHERE (JobItems.State = @layoutState)\n";
						command.Parameters.AddWithValue("@layoutState", States[selectedState]);
					}

					if (DateGood)
					{
						// With both filters on, the date clause is joined to the state clause with
						// AND.
						if (selectedState > 0)
							text += $" AND \n";
						else
							text += $" WHERE ";

						text += $"((Audit.JobItem.Timestamp >= @startDate) OR (JobItems.CreationDate >= @startDate))\n";

						command.Parameters.AddWithValue("@startDate", startDate);
					}

					try
					{
						command.CommandText = text;

						if (getCount)
						{
							Count = (int)command.ExecuteScalar();
						}
						else
						{
							using (SqlDataReader reader = command.ExecuteReader())
							{
								while (reader.Read())
									jobItemIDs.Add((Guid)reader[0]);
							}
						}
					}
					catch (Exception e)
					{
						// A failed count shows a dialog with the query text; a failed ID query
						// goes to Errors and leaves jobItemIDs empty, so Process updates nothing.
						if (getCount)
							MessageBox.Show(e.ToString() + System.Environment.NewLine + text);
						else
							Errors += e.ToString();
					}
				}
			}
		}

		public UpdateModel()
		{
			databaseUtils = new SlabsmithAPI.DatabaseUtilities();

			if (connection.c != null)
				Connect();
		}

		private void GetStates()
		{
			List<string> newStates = new List<string>();

			newStates.Add("<Any>");

			using (SqlConnection connection = SlabsmithAPI.DatabaseUtilities.GetSqlConnection(connectionName))
			{
				connection.Open();

				using (SqlCommand command = connection.CreateCommand())
				{
					command.CommandText =
						"SELECT [State]\n" +
						"FROM[Slabsmith].[dbo].[States]\n" +
						"WHERE[Target]='Layout' AND[Ordinal] >= 0\n" +
						"ORDER BY Ordinal\n";

					try
					{
						using (SqlDataReader reader = command.ExecuteReader())
						{
							while (reader.Read())
								newStates.Add((string)reader[0]);
						}
					}
					catch (Exception e)
					{
						MessageBox.Show(e.ToString());
					}
				}

				// Assigned even when the query failed, leaving only "<Any>" to choose.
				States = newStates;
			}
		}

		public void Process()
		{
			Errors = string.Empty;

			Processing = true;

			FindLayouts(false);

			// A failing item is recorded in Errors and the loop moves on to the next ID.
			for (int i = 0; i < jobItemIDs.Count; i++)
			{
				try
				{
					databaseUtils.UpdateMetrics(connectionName, jobItemIDs[i]);
				}
				catch (Exception e)
				{
					Errors += e.ToString();
				}

				// Items done so far: with 10 items the bar reaches 10 (Maximum = Count), then it is
				// reset to 0.
				Progress = i + 1;
			}

			Progress = 0;

			// Clearing this lets UpdateCount query again and re-enables CanProcess.
			Processing = false;

			Errors += "Done.";
		}

		private async void Connect()
		{
			await Task.Run(() =>
			{
				return databaseUtils.RegisterConnection(connection.c);
			})
			.ContinueWith(task =>
			{
				// A failed registration or states query is recorded in Errors instead of ending
				// the program.
				try
				{
					// Result rethrows a failed registration, which the catch records;
					// connectionName must be set before GetStates, which opens a connection by
					// that name.
					connectionName = task.Result;

					GetStates();
				}
				catch (Exception e)
				{
					Errors += e.ToString();
				}
			});
		}

		public bool CanProcess
		{
			// True only when no run is active, a date was picked or any state is selected
			// (including "<Any>"), and the last count was above zero.
			get { return !processing && (DateGood || SelectedState != -1) ? Count > 0 : false; }
		}

		#region IDisposable Support
		private bool disposedValue = false;

		/// <summary>
		/// disposedValue makes a second Dispose call do nothing.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					databaseUtils?.Dispose();
				}

				disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}
		#endregion
	}
}
