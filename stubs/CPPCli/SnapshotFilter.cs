// Stand-in for the SDK's snapshot filter: not the real SDK. Only the criteria that Module1
// (CPPCli/src) reads.
using System;

namespace CPPCli
{
    public class SnapshotFilter
    {
        internal DateTime _startTime;
        internal DateTime _endTime;
        internal int _offset;
        internal int _width;
    }
}
