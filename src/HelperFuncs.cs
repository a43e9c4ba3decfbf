/*
 * Static helpers for formatting place and timer text, and for easing floats and vectors toward a
 * target. smoothClose and linearClose read Time.deltaTime, so they suit a once-per-frame call that
 * passes back the previous result as the next source. The Vector3 variants apply them to each
 * axis.
 */
using UnityEngine;

public class HelperFuncs
{
    public static string convertPosToStr(int i)
    {
        // Any value other than 1, 2 or 3 gets the th suffix, so 4 gives 4th.
        string posStr = "th";
        if (i == 1)
        {
            posStr = "st";
        }
        else if (i == 2)
        {
            posStr = "nd";
        }
        else if (i == 3)
        {
            posStr = "rd";
        }
        return i + posStr;
    }

    public static string convertTime(float _time)
    {
        // Example: 75.456 seconds gives minutes 1, seconds 15 and hundredths 45 (7545 % 100),
        // formatted as 01:15:45.
        float minutes = Mathf.Floor(_time / 60);
        float seconds = Mathf.Floor(_time) % 60;
        float hundreds = Mathf.Floor(_time * 100) % 100;
        return string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, hundreds);
    }

    public static Vector3 absDiffVector3(Vector3 _v1, Vector3 _v2)
    {
        return new Vector3(Mathf.Abs(_v1.x - _v2.x), Mathf.Abs(_v1.y - _v2.y), Mathf.Abs(_v1.z - _v2.z));
    }


    public static float smoothClose(float _source, float _destination, float _speed, float _tol)
    {
        // Moves a fraction dt*speed of the way to the destination each call. For example, source
        // 0, destination 1 and speed 2 at dt 0.016 give 0.032. The result snaps to the destination
        // when it is within the tolerance or when the blend overshoots.
        float newPosition = (1.0f - Time.deltaTime * _speed) * _source + Time.deltaTime * _speed * _destination;
        if (Mathf.Abs(newPosition - _destination) < _tol)
        {
            return _destination;
        }
        if (_source < _destination)
        {
            if (newPosition > _destination)
                return _destination;
        }
        else if (_source > _destination)
        {
            if (newPosition < _destination)
                return _destination;
        }
        return newPosition;

    }


    public static float linearClose(float _source, float _destination, float _speed)
    {
        // Steps a fixed speed*dt toward the destination and clamps on overshoot; equal inputs
        // return the destination directly.
        float newPosition = _source + yetiSign(_destination - _source) * Time.deltaTime * _speed;
        if (_source < _destination)
        {
            if (newPosition > _destination)
                return _destination;
        }
        else if (_source > _destination)
        {
            if (newPosition < _destination)
                return _destination;
        }
        else
        {
            return _destination;
        }
        return newPosition;
    }

    /// <summary>
    /// The argument order here is speed, destination, source, unlike the scalar helpers.
    /// </summary>
    public static Vector3 linearCloseVector3Out(Vector3 _speed, Vector3 _destination, Vector3 _source)
    {
        return new Vector3(linearClose(_source.x, _destination.x, _speed.x),
            linearClose(_source.y, _destination.y, _speed.y),
            linearClose(_source.z, _destination.z, _speed.z));
    }
    public static Vector3 smoothCloseVector3Out(Vector3 _speed, Vector3 _destination, Vector3 _source, float _tol)
    {
        return new Vector3(smoothClose(_source.x, _destination.x, _speed.x, _tol),
            smoothClose(_source.y, _destination.y, _speed.y, _tol),
            smoothClose(_source.z, _destination.z, _speed.z, _tol));
    }


    /// <summary>
    /// Returns 1, -1 or 0; NaN also yields 0 because both comparisons fail.
    /// </summary>
    public static float yetiSign(float _number)
    {
        if (_number > 0)
        {
            return 1.0f;
        }
        else if (_number < 0)
        {
            return -1.0f;
        }
        return 0.0f;
    }


}
