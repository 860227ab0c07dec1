/*
 * Holds the timing of the latest update step. Update stores the raw step and the total elapsed
 * seconds. DeltaTime returns the step times TimeScale, so 0.025 s at scale 2 gives 0.05 s, while
 * DeltaTimeUnscaled ignores the scale.
 */
namespace PierwszaGra
{
    public class GameTime
    {
        public float TimeScale
        {
            get { return _timeScale; }
            set { _timeScale = value; }
        }

        public float DeltaTime
        {
            get { return _deltaTime * _timeScale; }
            set { _deltaTime = value; }
        }

        public float DeltaTimeUnscaled
        {
            get { return _deltaTime; }
        }

        public float TotalTimeElapsed
        {
            get;
            private set;
        }
        private float _deltaTime = 0;
        private float _timeScale = 1f;

        public GameTime()
        {

        }
        public void Update(float deltaTime, float totalTimeElapsed)
        {
            _deltaTime = deltaTime;
            TotalTimeElapsed = totalTimeElapsed;
        }
    }
}
