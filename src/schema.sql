-- The tables FormMain reads and writes: each camera's feed name, and the WM tag naming its media source.
CREATE TABLE IF NOT EXISTS traffic (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    cameraFeedName VARCHAR(255) NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS traffic_tag (
    trafficID INT NOT NULL,
    `key` VARCHAR(32) NOT NULL,
    `value` VARCHAR(255) NOT NULL
);
