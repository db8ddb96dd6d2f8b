/*
 * Stand-in for coredll.dll (the Windows CE kernel library), built by 001_ralraro/ralraro.csproj
 * into libcoredll.so beside ralraro.dll. Only SetSystemTime is called (after the server's time
 * is fetched, ralraro Win32.SetSystemTime); a device stand-in leaves the machine clock alone and
 * reports success.
 */
#include <stdint.h>

typedef struct {
	uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

uint32_t SetSystemTime(const SYSTEMTIME *st)
{
	return st != 0;
}
