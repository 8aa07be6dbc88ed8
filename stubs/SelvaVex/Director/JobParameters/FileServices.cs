// Stand-in for the maker's file services job parameters: the track folder, the uploaded zip to unpack and the files or folders to delete.
using System;
using System.Collections.Generic;
using System.Linq;
using SelvaVex.Director.Public;

namespace SelvaVex.Director.JobParameters
{
    public class FileServices : JobParameters
    {
        public FileServices()
            : base(6)
        {
        }

        /// <summary>"Update": unpack ZipFile into the folder and delete the listed files; "Delete": delete the listed folders.</summary>
        public string Action
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public MigTrackFolder Folder
        {
            get { return (MigTrackFolder)Enum.Parse(typeof(MigTrackFolder), GetValue()); }
            set { SetValue(value); }
        }

        public string SubFolder
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        /// <summary>The uploaded zip's remote name; empty when nothing is uploaded.</summary>
        public string ZipFile
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        /// <summary>Names relative to the folder (and sub folder).</summary>
        public List<string> DeleteList
        {
            get
            {
                var list = Parameters.GetList(nameof(DeleteList));
                return list == null ? new List<string>() : list.ValueKeys.Select(list.GetString).ToList();
            }
            set
            {
                var list = new InfoList(nameof(DeleteList));
                for (int i = 0; i < value.Count; i++)
                {
                    list.SetValue(i.ToString(), value[i]);
                }
                Parameters.SetList(nameof(DeleteList), list);
            }
        }
    }
}
