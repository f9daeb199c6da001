/*
 * Holds one project's areas, checkpoints and collections loaded from a WheelService and turns
 * checkpoint states into progress percentages. DataStore and ProjectId must be set before
 * LoadData, which replaces all three lists, points SelectedCollectionId at a loaded collection and
 * then calls RecalculateScores. Scores count only checkpoints of the selected collection, so
 * changing the selection or a checkpoint's IsActive needs another RecalculateScores call. The Find
 * methods search linearly and return the first match or null.
 */
using System;
using System.Collections.ObjectModel;
using The_Wheel_Of_Life.DataClasses;

namespace The_Wheel_Of_Life.ServiceClasses
{
    public class WheelOfLifeService
    {
        public int ProjectId;
        public int SelectedCollectionId;
        public WheelService DataStore;
        /// <summary>
        /// Each Rating's Progress is overwritten by RecalculateScores.
        /// </summary>
        public ObservableCollection<Rating> Areas = new ObservableCollection<Rating>();
        public ObservableCollection<Checkpoint> Checkpoints = new ObservableCollection<Checkpoint>();
        public ObservableCollection<NamedValue> Projects = new ObservableCollection<NamedValue>();
        public ObservableCollection<ScoreRange> Collections = new ObservableCollection<ScoreRange>();

        public WheelOfLifeService()
        {
            OverallScore = 0;
        }

        public int OverallScore { get; set; }

        public void LoadData()
        {
            Collections = DataStore.LoadCollections(ProjectId);

            bool CurCollectionFound = false;
            foreach (ScoreRange ProCollection in Collections)
            {
                if (SelectedCollectionId == ProCollection.Id)
                {
                    CurCollectionFound = true;
                }
            }
            if (!CurCollectionFound)
            {
                // Falls back to the first loaded collection; an empty result makes this index
                // throw.
                SelectedCollectionId = Collections[0].Id;
            }

            Areas = DataStore.LoadAreas(ProjectId);
            Checkpoints = DataStore.LoadPoints(ProjectId);

            RecalculateScores();
        }

        public void RecalculateScores()
        {
            int rvalCount = 0;
            int lvalCount = 0;
            OverallScore = 0;
            int lcountTemp;
            int rcountTemp;

            foreach (Rating curArea in Areas)
            {
                // Per-area counters: lcountTemp counts active checkpoints and rcountTemp inactive
                // ones, the reverse of the totals rvalCount and lvalCount.
                lcountTemp = 0;
                rcountTemp = 0;
                foreach (Checkpoint curPoint in Checkpoints)
                {
                    if ((SelectedCollectionId == curPoint.CollectionId) && (curPoint.AreaId == curArea.Id))
                    {
                        if (curPoint.IsActive)
                        {
                            rvalCount++;
                            lcountTemp++;
                        } else
                        {
                            lvalCount++;
                            rcountTemp++;
                        }
                    }
                }
                // An area with no active checkpoints gets 0, which also avoids dividing by zero; 3
                // active and 1 inactive give 75.
                if (lcountTemp == 0)
                {
                    curArea.Progress = 0;
                } else
                {
                    curArea.Progress = (lcountTemp * 100.0f) / (lcountTemp + rcountTemp);
                }
            }

            // Uses totals over all areas, so checkpoints whose AreaId matches no area are not
            // counted; 3 active of 5 gives 60.
            OverallScore = (rvalCount != 0) ? (int)Math.Round((rvalCount * 100.0f) / (rvalCount + lvalCount)) : 0;
        }

        public ScoreRange FindCollectionByName(string collectionName)
        {
            foreach (ScoreRange curCollection in Collections)
            {
                // Exact, case-sensitive match on Title; the first of any duplicates wins.
                if (collectionName == curCollection.Title)
                {
                    return curCollection;
                }
            }
            return null;
        }

        public ScoreRange FindCollectionById(int collectionId)
        {
            foreach (ScoreRange curCollection in Collections)
            {
                if (collectionId == curCollection.Id)
                {
                    return curCollection;
                }
            }
            return null;
        }

        public Rating FindAreaByName(string areaName)
        {
            foreach (Rating cur_ar in Areas)
            {
                if (areaName == cur_ar.Title)
                {
                    return cur_ar;
                }
            }
            return null;
        }
    }
}
