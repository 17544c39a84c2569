-- Tables of the ReaderUtils stand-in: heartbeats (AgentStatus) and data sources (SourceTracking).
CREATE TABLE IF NOT EXISTS agent_status (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    agent VARCHAR(255) NOT NULL,
    ok TINYINT(1) NOT NULL,
    message VARCHAR(255) NOT NULL,
    `interval` INT NOT NULL,
    `time` DATETIME NOT NULL
);
CREATE TABLE IF NOT EXISTS source (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(255) NOT NULL UNIQUE,
    abbreviation VARCHAR(32) NOT NULL,
    type VARCHAR(32) NOT NULL,
    url VARCHAR(255) NOT NULL,
    description VARCHAR(255) NULL
);
