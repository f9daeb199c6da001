using System;
using System.Collections.ObjectModel;
using The_Wheel_Of_Life.DataClasses;

namespace The_Wheel_Of_Life.ServiceClasses
{
    public class WheelOfLifeService
    {
        public int UserId;
        public int SelectedDimensionId;
        public WheelService DataStore;
        public ObservableCollection<Rating> Areas = new ObservableCollection<Rating>();
        public ObservableCollection<Checkpoint> Scores = new ObservableCollection<Checkpoint>();
        public ObservableCollection<NamedValue> Goals = new ObservableCollection<NamedValue>();
        public ObservableCollection<ScoreRange> Dimensions = new ObservableCollection<ScoreRange>();

        public WheelOfLifeService()
        {
            OverallScore = 0;
        }

        public int OverallScore { get; set; }

        public void LoadData()
        {
            Dimensions = DataStore.LoadCollections(UserId);

            bool CurCollectionFound = false;
            foreach (ScoreRange ProCollection in Dimensions)
            {
                if (SelectedDimensionId == ProCollection.MinValue)
                {
                    CurCollectionFound = true;
                }
            }
            if (!CurCollectionFound)
            {
                SelectedDimensionId = Dimensions[0].MinValue;
            }

            Areas = DataStore.LoadAreas(UserId);
            Scores = DataStore.LoadPoints(UserId);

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
                lcountTemp = 0;
                rcountTemp = 0;
                foreach (Checkpoint curD in Scores)
                {
                    if ((SelectedDimensionId == curD.TopicId) && (curD.AreaId == curArea.Target))
                    {
                        if (curD.IsActive)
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
                if (lcountTemp == 0)
                {
                    curArea.Progress = 0;
                } else
                {
                    curArea.Progress = (lcountTemp * 100.0f) / (lcountTemp + rcountTemp);
                }
            }

            OverallScore = (rvalCount != 0) ? (int)Math.Round((rvalCount * 100.0f) / (rvalCount + lvalCount)) : 0;
        }

        public ScoreRange FindDimensionByName(string collectionName)
        {
            foreach (ScoreRange curModel in Dimensions)
            {
                if (collectionName == curModel.Title)
                {
                    return curModel;
                }
            }
            return null;
        }

        public ScoreRange FindDimensionById(int model_id)
        {
            foreach (ScoreRange curModel in Dimensions)
            {
                if (model_id == curModel.MinValue)
                {
                    return curModel;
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
